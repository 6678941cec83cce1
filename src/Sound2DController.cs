/*
 * Plays named clips through a fixed set of audio channels used in turn, so each new sound takes
 * over the next channel instead of creating a source. Awake caches the entry count and names
 * unnamed entries after their clips. The name-based Play gathers every entry with that name and
 * picks one at random. It then plays that entry at once or after a delay, which comes from the
 * caller or from the chosen entry. PlayAt plays the first match at once.
 */
using UnityEngine;
using System.Collections;

public class Sound2DController : MonoBehaviour 
{
	const string _ORIGIN_PLACE_NAME = ".";

	public AudioSource[] chanels;
	public  AudioFile[] audios;
	int _indexPlaying;
	int _indexChanel;
	public float soundVolumen = 1;
	int _audiosLength;
	public int audiosLength{get{return _audiosLength;}}
	protected void Awake()
	{
		_indexChanel = -1;
		// Only this cached count is searched, so entries added to audios after Awake are not
		// found.
		_audiosLength = audios.Length;
		_indexPlaying = -1;
		for (int i = 0; i < audiosLength; i++){
			if (audios[i].name == string.Empty){
				audios[i].name = audios[i].file.name;	// Assigna el nom de sistema com a paràmetre de cerca
			}
		}
	}

	public bool Play( string audio_name , float in_delay){
		
		bool found = false;
		
		
		// Collects the index of each matching entry, growing the array by one copy per match.
		int[] ImateAux = new int[0];
		
		for (int i = 0; i < audiosLength; i++){

			if (audios[i].name == audio_name) {
				
				int j = ImateAux.Length;
				
				int[] ImateAux2 = new int[j + 1];
				
				ImateAux.CopyTo(ImateAux2,0);
				
				ImateAux2[j] = i;
				
				ImateAux = ImateAux2;
				
				found = true;
			}
		}
		
		if (found == true) {
			
			int size = ImateAux.Length;
			float randomValue = UnityEngine.Random.value;
			// Rounding randomValue*(size-1) makes the end indices half as likely as the middle
			// ones; with 3 matches, index 0 is chosen for randomValue < 0.25 and index 2 for
			// randomValue >= 0.75.
			int index = Mathf.RoundToInt(randomValue*(size-1));
			
			
			// A delay of zero or less plays at once; a positive delay waits that many seconds in a
			// coroutine.
			if (in_delay > 0) {
				
				StartCoroutine(PlaySoundCoroutine (ImateAux[index],in_delay));
				
			}else{
				
				Play (ImateAux[index]);
				
			}
			
		}else{
			
			Debug.LogError("(("+_ORIGIN_PLACE_NAME+"))"+gameObject.name+"->SoundController:No audio %"+audio_name+"%");
		}
		
		return found;
	}
	


	public bool Play( string audio_name){
		
		bool found = false;
		
		
		int[] ImateAux = new int[0];
		
		for (int i = 0; i < audiosLength; i++){
			
			if (audios[i].name == audio_name) {
				
				int j = ImateAux.Length;
				
				int[] ImateAux2 = new int[j + 1];
				
				ImateAux.CopyTo(ImateAux2,0);
				
				ImateAux2[j] = i;
				
				ImateAux = ImateAux2;
				
				found = true;
			}
		}
		
		if (found == true) {
			
			int size = ImateAux.Length;
			float randomValue = UnityEngine.Random.value;
			int index = Mathf.RoundToInt(randomValue*(size-1));
			
			
			// This overload takes the delay from the chosen entry instead of from a parameter.
			if (audios[ImateAux[index]].delay > 0) {
				
				StartCoroutine(PlaySoundCoroutine (ImateAux[index]));
				
			}else{
			
				Play (ImateAux[index]);
			
			}
			
		}else{
			
			Debug.LogError("(("+_ORIGIN_PLACE_NAME+"))"+gameObject.name+"->SoundController:No audio %"+audio_name+"%");
		}
		
		return found;
	}
	
	private IEnumerator PlaySoundCoroutine (int audioIndex) {
		yield return new WaitForSeconds(audios[audioIndex].delay);
		Play (audioIndex);
    }


	private IEnumerator PlaySoundCoroutine (int audioIndex,float in_delay) {
		yield return new WaitForSeconds(in_delay);
		Play (audioIndex);
	}


	public bool PlayAt( string audio_name, Vector3 position, Quaternion rotation){
		
		int i = 0;
		bool found = false;
		while (!found && i < audiosLength){
			if (audios[i].name == audio_name) {
				found = true;
			}else{
				i++;
			}
		}
		if (found == true){
			Play(i);
		}

		return found;
	}

	public void Play( int indexAudio ){
		// _indexChanel starts at -1, so the first call uses channel 0. With three channels, calls
		// go 0, 1, 2, 0, and the fourth restarts channel 0 with its new clip.
		_indexChanel++;
		if (_indexChanel >= chanels.Length)
			_indexChanel = 0;
		chanels[_indexChanel].clip = audios[indexAudio].file;
		chanels[_indexChanel].volume = soundVolumen;
		chanels[_indexChanel].Play();
	}

	public void SetVol(int vol){
		
		soundVolumen = vol;
		
	}

}
