// Stand-in for the game engine's assets and built-in components: blank art and silent sound made in code, their state kept and shown as text.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		string _text;
		public TextAsset(string text) { _text = text; }
		public string text { get { return _text; } }
	}

	public class Texture : Object
	{
		public int width, height;
		public override string ToString() { return "texture " + name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public class AudioClip : Object
	{
		float _length;
		public AudioClip(string name, float length) { this.name = name; _length = length; }
		public float length { get { return _length; } }
	}

	public class GUISkin : Object
	{
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> _offsets = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> _scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset) { _offsets[propertyName] = offset; }

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 v;
			return _offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero;
		}

		public void SetTextureScale(string propertyName, Vector2 scale) { _scales[propertyName] = scale; }

		public Vector2 GetTextureScale(string propertyName)
		{
			Vector2 v;
			return _scales.TryGetValue(propertyName, out v) ? v : Vector2.one;
		}

		public override string ToString() { return "offset " + GetTextureOffset("_MainTex") + " scale " + GetTextureScale("_MainTex"); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// Instantiate copies this field as it is, so a clone shares one Material with its
		/// original, and a texture offset set on one shows on both; in Unity, renderer.material
		/// gives each renderer its own copy.
		/// </summary>
		public Material material = new Material();
		public override string ToString() { return "Renderer " + (enabled ? "" : "hidden ") + material; }
	}

	public class Camera : Behaviour
	{
		public override string ToString() { return "Camera " + (enabled ? "on" : "off"); }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public override string ToString() { return "GUITexture " + (enabled ? "" : "hidden ") + "inset " + pixelInset; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		double _end = -1;

		public void Play()
		{
			_end = clip == null ? -1 : Engine.time + clip.length;
			Debug.Log("AudioSource " + name + " plays " + (clip == null ? "nothing" : clip.name));
		}

		public void Stop() { _end = -1; }

		public bool isPlaying { get { return Engine.time < _end; } }

		public override string ToString()
		{
			return "AudioSource " + (isPlaying ? "playing " + clip.name : "silent") + string.Format(CultureInfo.InvariantCulture, " volume {0:F2}", volume);
		}
	}
}
