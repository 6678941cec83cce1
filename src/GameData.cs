using UnityEngine;

/// <summary>
/// The player's settings (sound, vibration, language) kept in PlayerPrefs, and the levels.
/// </summary>
public class GameData : Model {

	private const string KEY_SOUND = "gd_sound";
	private const string KEY_VIBRATION = "gd_vibration";
	private const string KEY_LOCATION = "gd_location";

	private string _location;
	private LevelData[] _levels = new LevelData[SaveGame.TOT_LEVELS];

	public GameData () {
		string system = Application.systemLanguage.ToString ();
		location = PlayerPrefs.GetString (KEY_LOCATION, LoadFile (system) != null ? system : "English");
	}

	// "Usa" shares the English file.
	private static TextAsset LoadFile (string location) {
		return Resources.Load<TextAsset> ("Languages/" + (location == "Usa" ? "English" : location));
	}

	public bool sound {
		get { return PlayerPrefs.GetInt (KEY_SOUND, 1) == 1; }
		set {
			PlayerPrefs.SetInt (KEY_SOUND, value ? 1 : 0);
			Changed ();
		}
	}

	public bool vibration {
		get { return PlayerPrefs.GetInt (KEY_VIBRATION, 1) == 1; }
		set {
			PlayerPrefs.SetInt (KEY_VIBRATION, value ? 1 : 0);
			Changed ();
		}
	}

	public string location {
		get { return _location; }
		set {
			_location = value;
			PlayerPrefs.SetString (KEY_LOCATION, value);
			LanguageData.LoadLanguage (LoadFile (value));
			Changed ();
		}
	}

	/// <summary>The level chosen on the level list.</summary>
	public LevelData levelData { get; set; }

	// Made on first use: LevelData's constructor reads GameManager's saveGame.
	public LevelData GetLevelData (int num) {
		if (_levels [num - 1] == null) {
			_levels [num - 1] = new LevelData (num);
		}
		return _levels [num - 1];
	}
}
