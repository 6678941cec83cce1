// Stand-in for the game engine's web requests and yield instructions: WWW posts its form with HttpClient.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW
	{
		/// <summary>
		/// Requests here give up after 20 seconds and report the timeout's message as the error,
		/// while Unity's WWW sets no timeout of its own.
		/// </summary>
		static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		volatile bool _done;
		string _error;
		string _text = string.Empty;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			Interlocked.Increment(ref Engine.inFlight);
			Request(url, form);
		}

		async void Request(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage response = form == null ? await _client.GetAsync(url) : await _client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				_text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode) _error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				_error = e.Message;
			}
			Interlocked.Decrement(ref Engine.inFlight);
			_done = true;
		}

		public bool isDone { get { return _done; } }

		public string error { get { return _done ? _error : null; } }

		public string text { get { return _text; } }
	}
}
