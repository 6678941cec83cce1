using UnityEngine;

public static partial class Scenes
{
	// ExampleLanguageData: loads the game's languageData file and logs one lookup.
	public static void ExampleLanguageData()
	{
		Make<ExampleLanguageData>("ExampleLanguageData").langugeTxt = Resources.Load<TextAsset>("languageData");
	}
}
