/*
 * Options screen bound to GameData: sound and vibration toggles and six language toggles take
 * their state from the model and write changes back through onChange handlers. UpdateView syncs
 * the toggles from the model and relabels the screen. _currentLocation remembers the last language
 * applied, so the language toggles are set only when the model's location changes.
 */
using UnityEngine;

public class Menu_Options : NGUI_ControllerView {

	public UILabel optionsTitleLabel;
	public UILabel optionsSubtitleLabel;
	public UILabel soundLabel;
	public UILabel vibrationLabel;
	public UILabel languageLabel;
	public UIToggle soundToggle;
	public UIToggle vibrationToggle;
	public UIToggle language_sp;
	public UIToggle language_en;
	public UIToggle language_usa;
	public UIToggle language_gb;
	public UIToggle language_fr;
	public UIToggle language_it;

	/// <summary>
	/// Null until the first UpdateView, so the first call always tries to select a language toggle.
	/// </summary>
	private string _currentLocation;
	private MenuManager _menuManager;
	private GameData _gameData;

	protected override void StartControllerView () {
		_menuManager = (MenuManager)_manager;
		_gameData = (GameData)_model;
		// Inicializacion de valores
		soundToggle.value = _gameData.sound;
		vibrationToggle.value = _gameData.vibration;

		// Control de idiomas
		EventDelegate.Add(soundToggle.onChange,OnSoundChange);
		EventDelegate.Add(vibrationToggle.onChange, OnVibrationChange);
		EventDelegate.Add(language_sp.onChange, OnLanguageChange);
		EventDelegate.Add(language_en.onChange, OnLanguageChange);
		EventDelegate.Add(language_usa.onChange, OnLanguageChange);
		EventDelegate.Add(language_gb.onChange, OnLanguageChange);
		EventDelegate.Add(language_fr.onChange, OnLanguageChange);
		EventDelegate.Add(language_it.onChange, OnLanguageChange);
	}

	// ********************************************************************
	// ---------------------- VIEWS EVENT HANDLES -------------------------
	// ********************************************************************
	protected override void UpdateView () {
		// Actualizamos los toggles
		if (soundToggle.value != _gameData.sound) {
			soundToggle.value = _gameData.sound;
		}
		if (vibrationToggle.value != _gameData.vibration) {
			vibrationToggle.value = _gameData.vibration;
		}
		if (_currentLocation != _gameData.location) {
			_currentLocation = _gameData.location;
			// A location outside these six leaves the language toggles unchanged.
			if(_currentLocation == "Spanish") language_sp.value = true;
			else if(_currentLocation == "English") language_en.value = true;
			else if(_currentLocation == "Usa") language_usa.value = true;
			else if(_currentLocation == "German") language_gb.value = true;
			else if(_currentLocation == "French") language_fr.value = true;
			else if(_currentLocation == "Italian") language_it.value = true;
		}

		// Language
		optionsTitleLabel.text = LanguageData.Get ("options");
		optionsSubtitleLabel.text = LanguageData.Get ("optionssSubTitle");
		soundLabel.text =LanguageData.Get ("sound");
		vibrationLabel.text = LanguageData.Get ("vibration");
		languageLabel.text = LanguageData.Get ("languages");
	}

	// ********************************************************************
	// --------------------- EVENT TO CONTROLLER --------------------------
	// ********************************************************************
	public void OnLanguageChange () {
		// Applied only while the screen is visible. The first checked toggle in this order decides
		// the location, and if none is checked the location stays as it was.
		if (isVisible) {
			if(language_sp.value) _gameData.location = "Spanish";
			else if(language_en.value) _gameData.location = "English";
			else if(language_usa.value) _gameData.location = "Usa";
			else if(language_gb.value) _gameData.location = "German";
			else if(language_fr.value) _gameData.location = "French";
			else if(language_it.value) _gameData.location = "Italian";
		}
	}

	public void OnSoundChange () {
		// Copies the toggle state straight into GameData.
		_gameData.sound = soundToggle.value;
	}

	public void OnVibrationChange () {
		_gameData.vibration = vibrationToggle.value;
	}
}
