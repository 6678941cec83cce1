/*
 * Loads the language text on start and logs its "hello" entry.
 */
using UnityEngine;

public class ExampleLanguageData : MonoBehaviour 
{
	public TextAsset langugeTxt;
	void Start () 
	{		

		LanguageData.LoadLanguage(langugeTxt);			
		
		Debug.Log( "ExampleLanguageData:" + LanguageData.Get("hello"));
		
		
	}
}
