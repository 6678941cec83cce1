using UnityEngine;

/// <summary>
/// One entry of a sound list: a clip, its name and the seconds to wait before playing it.
/// </summary>
[System.Serializable]
public class AudioFile
{
	public string name;
	public AudioClip file;
	public float delay;
}
