// Stand-in for the Facebook SDK: sign-in, graph queries, feed and app requests served from a local account file.
// The account is the JSON file named by FACEBOOK_ACCOUNT, read at each login:
//   {"user": {"id": "1001", "username": "ana", "first_name": "Ana", ..., "installed": true},
//    "permissions": {"public_profile": 1, "publish_actions": 0},
//    "grant_publish": true,
//    "friends": [{"id": "1002", "username": "bob", "installed": false}]}
// "permissions" maps each permission to 1 (granted) or 0; "grant_publish" says whether asking for
// publish_actions is granted. No account file: logging in fails as a cancelled login. No session
// outlives Init. A picture query (/ID/picture) for the user or one of its friends answers a blank
// placeholder texture named after that id (there is no art); any other id is an error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);

	/// <summary>The answer to a call: Text (JSON) or Texture (a picture) on success, else Error (Cancelled when the user declined).</summary>
	public class FBResult
	{
		public readonly string Text;
		public readonly string Error;
		public readonly bool Cancelled;
		public readonly Texture2D Texture;

		public FBResult(string text, string error, bool cancelled = false, Texture2D texture = null)
		{
			Text = text;
			Error = error;
			Cancelled = cancelled;
			Texture = texture;
		}
	}

	public static class FB
	{
		static JsonObject _account;
		static readonly List<string> _sent = new List<string>();

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return _account != null; } }
		public static string UserId { get { return IsLoggedIn ? (string)_account["user"]["id"] : null; } }

		public static void Init(Action onInitComplete)
		{
			_account = null;
			IsInitialized = true;
			onInitComplete();
		}

		/// <summary>scope: permissions joined with commas; asking for publish_actions is granted only when the account says so.</summary>
		public static void Login(string scope, FacebookDelegate callback)
		{
			string path = Environment.GetEnvironmentVariable("FACEBOOK_ACCOUNT");
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				callback(new FBResult(null, "login cancelled", true));
				return;
			}
			JsonObject account = JsonNode.Parse(File.ReadAllText(path)).AsObject();
			if (account["permissions"] == null)
				account["permissions"] = new JsonObject();
			if (Array.IndexOf(scope.Split(','), "publish_actions") >= 0)
			{
				if (account["grant_publish"] == null || !(bool)account["grant_publish"])
				{
					callback(new FBResult(null, "publish_actions declined", true));
					return;
				}
				account["permissions"]["publish_actions"] = 1;
			}
			_account = account;
			callback(new FBResult("{\"user_id\":\"" + UserId + "\"}", null));
		}

		public static void Logout()
		{
			_account = null;
		}

		/// <summary>Graph queries: /me (the user), /me/permissions and /me/friends (as {"data": [...]}), /ID/picture (a texture).</summary>
		public static void API(string query, FacebookDelegate callback)
		{
			string pictureOf = query.EndsWith("/picture") ? query.Substring(1, query.Length - 9) : null;
			if (!IsLoggedIn)
				callback(new FBResult(null, "not logged in"));
			else if (query == "/me")
				callback(new FBResult(_account["user"].ToJsonString(), null));
			else if (query == "/me/permissions")
				callback(new FBResult("{\"data\":[" + _account["permissions"].ToJsonString() + "]}", null));
			else if (query == "/me/friends")
				callback(new FBResult("{\"data\":" + (_account["friends"] == null ? "[]" : _account["friends"].ToJsonString()) + "}", null));
			else if (pictureOf != null && Known(pictureOf))
				callback(new FBResult(null, null, false, new Texture2D(50, 50) { name = pictureOf }));
			else
				callback(new FBResult(null, "unknown query " + query));
		}

		public static void Feed(string link, string linkName, string linkCaption, string linkDescription, string picture, FacebookDelegate callback)
		{
			if (!IsLoggedIn || (int?)_account["permissions"]["publish_actions"] != 1)
			{
				callback(new FBResult(null, IsLoggedIn ? "publish_actions not granted" : "not logged in"));
				return;
			}
			string id = Record("FB feed by " + UserId + ": " + linkName + " (" + link + ") " + linkCaption + " - " + linkDescription + " [" + picture + "]");
			callback(new FBResult("{\"id\":\"" + UserId + "_" + id + "\"}", null));
		}

		/// <summary>Sends to the given user ids, or to every friend when to is null.</summary>
		public static void AppRequest(string message, string[] to, string title, FacebookDelegate callback)
		{
			if (to == null && IsLoggedIn)
				to = FriendIds().ToArray();
			if (!IsLoggedIn || to.Length == 0)
			{
				callback(new FBResult(null, IsLoggedIn ? "no recipients" : "not logged in"));
				return;
			}
			string id = Record("FB app request from " + UserId + " to " + string.Join(",", to) + ": " + message + (title == null ? "" : " (" + title + ")"));
			callback(new FBResult("{\"request\":\"" + id + "\",\"to\":[\"" + string.Join("\",\"", to) + "\"]}", null));
		}

		// The user or one of its friends.
		static bool Known(string id)
		{
			return id == UserId || FriendIds().Contains(id);
		}

		static List<string> FriendIds()
		{
			List<string> ids = new List<string>();
			foreach (JsonNode f in (_account["friends"] ?? new JsonArray()).AsArray())
				ids.Add((string)f["id"]);
			return ids;
		}

		static string Record(string line)
		{
			_sent.Add(line);
			Debug.Log(line);
			return _sent.Count.ToString();
		}
	}
}
