/*
 * Fades a music source in and out. Play starts it silent and Update raises the volume by SpeedIn
 * per second up to 1. Stop makes Update lower the volume from its current level by SpeedOut per
 * second down to 0, then stop the source. A pending stop takes precedence in Update, and each fade
 * clears its own flag when it ends.
 */
using UnityEngine;

public class MusicController : MonoBehaviour 
{
	public AudioSource audioSource;
	private float _volumen;
	public float SpeedIn = 2;
	public float SpeedOut = 2;
	bool _play = false;
	bool _stop = false;

	void Start()
	{
		_play = false;
		_stop = false;
		Play();
	}

	public void Play()
	{
		_play = true;
		_stop = false;
		_volumen = 0;
		audioSource.audio.volume = 0;
		audioSource.Play();
	}

	public void Stop()
	{
		_play = false;
		_stop = true;
	}

	void Update () 
	{
		if (_stop){
			_volumen -= Time.deltaTime * SpeedOut;
			if (_volumen < 0){
				_volumen = 0;
				audioSource.audio.Stop();
			}
			audioSource.audio.volume = _volumen;
			if (_volumen == 0){
				_stop = false;
			}
		}else if (_play) {
			_volumen += Time.deltaTime * SpeedIn;
			if (_volumen > 1){
				_volumen = 1;
			}
			audioSource.audio.volume = _volumen;
			if (_volumen == 1){
				_play = false;
			}
		}
	}
}
