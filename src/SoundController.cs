/*
 * Plays named clips by spawning a sound emitter prefab for each sound, so plays can overlap. Play
 * by name picks at random among entries with that name and sets indexPlaying. That setter
 * schedules PlayAudio after the entry's delay, and PlayAudio spawns an emitter at this object's
 * position at soundVolumen. PlayAt instead spawns at the given position and rotation, using the
 * first match with no delay and the emitter's default volume of 1.
 */
using UnityEngine;

public class SoundController : MonoBehaviour 
{
	const string _ORIGIN_PLACE_NAME = ".";
	public  Transform soundEmitterPrefab;
	public  AudioFile[] audios;
	int _indexPlaying;
	public float soundVolumen = 1;
	
	public int indexPlaying {
		get {
			return _indexPlaying;
		}
		set {
			_indexPlaying = value;
			// PlayAudio reads _indexPlaying when it fires. If indexPlaying is set again before a
			// delay ends, the earlier pending call also plays the newer entry.
			Invoke ("PlayAudio", audios[_indexPlaying].delay);
		}
	}
	
	public int Length{
		get{
			return audios.Length;
		}
	}
	
	protected void Awake()
	{
		_indexPlaying = -1;
		for (int i = 0; i < audios.Length; i++){
			if (audios[i].name == string.Empty){
				audios[i].name = audios[i].file.name;	// Assigna el nom de sistema com a paràmetre de cerca
			}
		}
	}
	
	public bool Play( string audio_name ){
		
		bool found = false;
		
		
		int[] ImateAux = new int[0];
		
		for (int i = 0; i < audios.Length; i++){
			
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
			
			indexPlaying = ImateAux[index];
			
		}else{
			
			Debug.LogError("(("+_ORIGIN_PLACE_NAME+"))"+gameObject.name+"SoundController:No audio %"+audio_name+"%");
		}
		
		return found;
	}
	
	
	public bool PlayAt( string audio_name, Vector3 position, Quaternion rotation){
		
		int i = 0;
		bool found = false;
		while (!found && i < audios.Length){
			if (audios[i].name == audio_name) {
				found = true;
			}else{
				i++;
			}
		}
		if (found == true){
			Transform soundEmitter_go = Instantiate(soundEmitterPrefab, position, rotation) as Transform;
			SoundEmitter soundEmitter = soundEmitter_go.GetComponent(typeof(SoundEmitter)) as SoundEmitter;
			soundEmitter.Play(audios[i].file);
		}
		
		return found;
	}
	
	public bool Play( int index){
		// Out-of-range indices return false here; the indexPlaying setter does not check its
		// value.
		if (index < audios.Length && index >=0){
			indexPlaying = index;
			return true;
		}
		return false;
	}
	
	public void PlayAudio() {
		Transform soundEmitter_go = Instantiate(soundEmitterPrefab, transform.position, Quaternion.identity) as Transform;
		SoundEmitter soundEmitter = soundEmitter_go.GetComponent(typeof(SoundEmitter)) as SoundEmitter;
		soundEmitter.Play(audios[_indexPlaying].file,soundVolumen);
	}
	
	public void SetVol(int vol){
		
		soundVolumen = vol;
		
	}
}
