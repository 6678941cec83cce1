using UnityEngine;

/// <summary>
/// The game's start: holds the save game, the game data, the game server, Facebook and the alert window.
/// </summary>
public class GameManager : MonoBehaviour {

	public static bool DEBUG = false;

	public FacebookController facebookController;
	public WindowAlert cWindowAlert;

	private static GameManager _instance;

	public SaveGame saveGame { get; private set; }
	public GameData gameData { get; private set; }
	public GameServer gameServer { get; private set; }

	public static GameManager getInstance () {
		return _instance;
	}

	// Every Awake runs before any Start, so the menus (started in MenuManager.Start) find saveGame and gameData.
	void Awake () {
		_instance = this;
		saveGame = new SaveGame ();
		saveGame.LoadLocal (null, true, true, true, true, true, true);
		gameData = new GameData ();
	}

	// In Start the scene's NetController has had its Awake, as GameServer's constructor needs.
	void Start () {
		gameServer = new GameServer ();
		gameServer.Init (DEBUG, null);
		facebookController.Init ();
		MVC.Init (cWindowAlert, new Model (), this, 0.5f);
	}
}
