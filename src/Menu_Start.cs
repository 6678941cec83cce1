/*
 * Start menu view showing the title, the play and options captions, the player's nickname and a
 * Facebook caption. It redraws when the Facebook login event or the game server's init event
 * fires, and it unsubscribes from both in OnDestroy.
 */
using UnityEngine;

public class Menu_Start : NGUI_ControllerView {

	public UILabel gameTitleLabel;
	public UILabel playLabel;
	public UILabel optionsLabel;
	public UILabel facebookLabel;
	public UILabel apodoLabel;
	public UIButton appodoBtn;

	private MenuManager _menuManager;
	private FacebookController _fbc;

	// ********************************************************************
	// ---------------------- VIEWS EVENT HANDLES -------------------------
	// ********************************************************************
	protected override void StartControllerView () {
		_menuManager = (MenuManager)_manager;
		_fbc = GameManager.getInstance ().facebookController;
		// -- Login FACEBOOK --
		FacebookController.Event_Login += UpdateView;

		GameServer.Event_INIT += OnGameServerInit;
	}
	protected override void OnDestroy () {
		base.OnDestroy ();
		FacebookController.Event_Login -= UpdateView;
		GameServer.Event_INIT -= OnGameServerInit;
	}
	public void ForceUpdateView () {
		UpdateView ();
	}

	private void OnGameServerInit (bool succes) {
		UpdateView ();
	}

	protected override void UpdateView () {
		// Boton apodo
		if (!GameManager.getInstance ().gameServer.isInit) {
			appodoBtn.gameObject.SetActive (false);
			apodoLabel.text = LanguageData.Get ("Connecting");
		} else {
			appodoBtn.gameObject.SetActive (false);
			apodoLabel.text = GameManager.getInstance ().gameServer.netPlayer.name;
			// Si no tiene puesto el appodo de un usuario con appodo
			if (apodoLabel.text == "Guest") {
				apodoLabel.text = GameManager.getInstance ().gameServer.netPlayer.apodo;
			}
		}
		gameTitleLabel.text = LanguageData.Get ("gameTitle");
		playLabel.text = LanguageData.Get ("play");
		optionsLabel.text = LanguageData.Get ("options");
		// Logged-in users see the invite caption; everyone else sees the plain Facebook text.
		if (_fbc.IsLoggedIn) {
			facebookLabel.text = LanguageData.Get ("InviteFriend");
		} else {
			facebookLabel.text = "Facebook";
		}
	}
}
