/*
 * Builds the sound scene: a SoundEmitter is made, registered as a prefab and handed to
 * SoundController as a Transform, along with a list of clips. Sound2DController gets two child
 * AudioSource channels and its own list, and MusicController gets an AudioSource holding a music
 * clip.
 */
using UnityEngine;

public static partial class Scenes
{
	// Sound: a SoundController with its SoundEmitter prefab, a Sound2DController with two channels, and a MusicController.
	public static void Sound()
	{
		SoundEmitter emitter = Make<SoundEmitter>("SoundEmitter");
		// The emitter stays in the scene as a root object after it is registered as a prefab.
		Engine.Prefab(emitter.gameObject);
		SoundController sound = Make<SoundController>("SoundController");
		sound.soundEmitterPrefab = emitter.transform;
		// The list holds two entries named "shot", one with an empty name, and a "bell" with a
		// delay of 1, so lookups can be tried on duplicate, empty and delayed names.
		sound.audios = new AudioFile[] {
			new AudioFile { name = "shot", file = new AudioClip("shot1", 0.5f) },
			new AudioFile { name = "shot", file = new AudioClip("shot2", 0.5f) },
			new AudioFile { name = "", file = new AudioClip("click", 0.3f) },
			new AudioFile { name = "bell", file = new AudioClip("bell", 1f), delay = 1 } };

		Sound2DController sound2D = Make<Sound2DController>("Sound2DController");
		// Each channel is a child object with its own AudioSource, in this order in the array.
		sound2D.chanels = new AudioSource[] { Make<AudioSource>("Channel1", sound2D.gameObject), Make<AudioSource>("Channel2", sound2D.gameObject) };
		// "door" carries a delay of 0.5, and "step" keeps the default of 0.
		sound2D.audios = new AudioFile[] {
			new AudioFile { name = "step", file = new AudioClip("step", 0.4f) },
			new AudioFile { name = "door", file = new AudioClip("door", 1f), delay = 0.5f } };

		MusicController music = Make<MusicController>("MusicController");
		music.audioSource = music.gameObject.AddComponent<AudioSource>();
		music.audioSource.clip = new AudioClip("music", 120f);
	}
}
