using UnityEngine;

/// <summary>
/// Shows the menus of the title scene one at a time and answers their buttons.
/// </summary>
public class MenuManager : MonoBehaviour {

	public const string LEVEL_SCENE = "Game";

	public Menu_Loading menuLoading;
	public Menu_Start menuStart;
	public Menu_Play menuPlay;
	public Menu_LevelPlay menuLevelPlay;
	public Menu_Options menuOptions;

	private GameData _gameData;

	// GameManager made gameData in its Awake, and the game server in its Start (it comes first in the scene).
	void Start () {
		_gameData = GameManager.getInstance ().gameData;
		MVC.Init (menuLoading, _gameData, this, 0.5f);
		MVC.Init (menuStart, _gameData, this, 0.5f);
		MVC.Init (menuPlay, _gameData, this, 0.5f);
		MVC.Init (menuLevelPlay, _gameData, this, 0.5f);
		MVC.Init (menuOptions, _gameData, this, 0.5f);
		Show (menuStart);
	}

	// Hides every other menu: the menus' own starts leave their panels as the scene made them.
	private void Show (NGUI_ControllerView menu) {
		foreach (NGUI_ControllerView m in new NGUI_ControllerView[] { menuLoading, menuStart, menuPlay, menuLevelPlay, menuOptions }) {
			if (m != menu) {
				m.isVisible = false;
			}
		}
		menu.isVisible = true;
	}

	// ********************************************************************
	// --------------------- EVENTS FROM THE MENUS ------------------------
	// ********************************************************************
	public void GoPlayLevel (int levelNum) {
		_gameData.levelData = _gameData.GetLevelData (levelNum);
		Show (menuLevelPlay);
	}

	public void PlayLevel () {
		Show (menuLoading);
		Application.LoadLevel (LEVEL_SCENE);
	}

	public void OnPlay () {
		Show (menuPlay);
	}

	public void OnOptions () {
		Show (menuOptions);
	}

	public void OnBack () {
		Show (menuStart);
	}

	// Logs in, or invites friends once logged in.
	public void OnFacebook () {
		FacebookController fbc = GameManager.getInstance ().facebookController;
		if (fbc.IsLoggedIn) {
			fbc.AppRequestForInviting (OnInvite, LanguageData.Get ("inviteMessage"), LanguageData.Get ("inviteTitle"));
		} else {
			fbc.Login ();
		}
	}

	private void OnInvite (bool succes) {
		Debug.Log ("MenuManager:OnInvite " + succes);
	}
}
