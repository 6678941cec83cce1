using System;
using UnityEngine;
using System.Collections.Generic;

///<summary>
/// A light weight and single language data file ported from java.
///</summary>
///<example>
/// Example of a language file structure. 
/// Name the file languageData, add the TextAsset component to any gameObject and add the file to the attribute languageTxt.
/// 
///hello: Hello world\
///string1: String1
/// 
/// </example> 
public class LanguageData
{
	private static Dictionary<string,string> _languageData;
	public static event System.Action Event_Changed;
	public static event System.Action Event_Error;
	
	/// <summary> 
	///  Use it as it grows the space will start to be negligible...
	/// Uso recomendado, con el tiempo creo que nos pesara menos en el tamaño de la app.
	/// </summary> 
	public static void LoadLanguage(TextAsset  languageTxt)
	{
		string[] lines = languageTxt.text.Split('\r', '\n');	
			
		// create language set
		_languageData = new Dictionary<string, string>();
		for(int n = 0; n < lines.Length; n++)
		{
			// Lines with no colon or with more than one are skipped, so values cannot contain ':'.
			// "hello: Hello world" gives key "hello" and value "Hello world".
			var keyValue = lines[n].Split(':');
			if (keyValue.Length == 2)
			{
				string value = keyValue[1];
				// Only one leading space is dropped; the key keeps any spaces of its own.
				if (value.Length > 0 && value[0] == ' ')
				{
					value = value.Substring(1);	
				}
					
				// The first occurrence of a key wins; later duplicates are logged and ignored.
				if (_languageData.ContainsKey(keyValue[0])){
					Debug.LogError("LanguageData warning duplicate key."+keyValue[0]);
				}
				else
				{
					_languageData.Add(keyValue[0], value);	
				}
			}
		}
		if (Event_Changed!= null)
		{
			Event_Changed();	
		}
	}
	
	/// <summary>
	///  Uso recomedado, si no existe el contenido mostrara el key.
	///  If the key exist return the value if not return the key passed for development and debug.
	/// </summary> 
	public static string Get(string key)
	{	
		// Throws if called before LoadLanguage, since the dictionary is created only there.
		if (_languageData.ContainsKey(key))
		{
			
			return _languageData[key];	
		}
		else
		{
			Debug.LogError("LanguageData key."+key+" doesnt found");		
		}
		
		// Returning the key makes missing translations visible on screen instead of blank.
		return key;
	}
}
