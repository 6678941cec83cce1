/*
 * Plays one clip on its audio source, then destroys the object once playback has begun and ended;
 * until Play is called, the object stays.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundEmitter : MonoBehaviour
{
	public float volumen = 1;
	
	private bool started;
	
	public void  Play (AudioClip clip )
	{
		Play(clip,1);
	}
	
	public void  Play (AudioClip clip,float volumen)
	{
		audio.clip = clip;
		audio.volume = volumen;
		audio.Play();
		started = true;
	}
	
	void Update() {
		if (started == true && audio.isPlaying == false){
				Destroy(gameObject);
		}
	}
}
