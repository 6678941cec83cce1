/*
 * Wraps NetController for a turn-based game server. Each public request puts a command name and
 * its string arguments in an ArrayList and passes it to CallToServer with a private callback. The
 * callback parses the reply's "mData" rows into cached state and raises a static event. Init
 * starts the chain: InitResultMethod stores the user and requests LoadMe, whose reply fills the
 * local player, sets isInit and raises Event_INIT. Opponents and games are cached by id, and each
 * busy flag is set when a request goes out and cleared in its callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Supplies NetServer's key, version and server-address overrides and owns the cached player and
/// game data used by the game screens.
/// </summary>
public class GameServer : NetServer {
    /// <summary>
    /// Starts from the controller's setting in the constructor and is replaced by the flag passed
    /// to Init; it gates most logging here.
    /// </summary>
    private bool _debug = false;
    /// <summary>
    /// The local player; its id comes from NetController.userId and its stats from the LoadMe
    /// reply.
    /// </summary>
    private NetPlayer _netPlayer;
    /// <summary>
    /// Other players seen in game lists, random matches and new games, keyed by player id; entries
    /// are added or updated here but never removed.
    /// </summary>
    private Dictionary<int, NetPlayer> _netPlayers;
    /// <summary>
    /// Games keyed by game id; LoadGames swaps in a fresh dictionary, so a reference taken earlier
    /// from games keeps the old contents.
    /// </summary>
    private Dictionary<int, NetGame> _netGames;
    private NetController _netController;
    /// <summary>
    /// Set only by the controller's version-error event and never cleared here.
    /// </summary>
    private bool _isNetVersionError = false;

    /// <summary>
    /// Static events are shared by every GameServer instance, and each is raised only from its
    /// matching result callback below.
    /// </summary>
    public static event Action<bool> Event_INIT;
    public static event Action<ArrayList> Event_SAVEGAME;
    public static event Action<ArrayList> Event_BEATLIST;
    public static event Action<ArrayList> Event_BEATLISTALL;
    public static event Action<ArrayList> Event_FACEBOOK;
    public static event Action<bool> Event_GAMES_LOADED;
    /// <summary>
    /// The int is the game id from the reply, or 0 when the call failed.
    /// </summary>
    public static event Action<bool, int> Event_GAME_UPDATED1;
    public static event Action<bool, int> Event_GAME_UPDATED2;
    public static event Action<bool, int> Event_NEW_RANDOM_PLAYER_SEEKED;
    public static event Action<bool, int> Event_NEW_GAME_CREATED;

    /// <summary>
    /// Progress flags read through the public properties; each request method sets its own flag
    /// before sending and the matching callback clears it.
    /// </summary>
    private bool _isInit;
    private bool _isGamesLoaded;
    private bool _isGamesLoading;
    /// <summary>
    /// Id of the game being worked on; the NewGame callback overwrites it, with 0 when that call
    /// fails.
    /// </summary>
    private int _currentGameId;
    private bool _isGameUpdating;
    private bool _isSeekingaRandomPlayer;

    public GameServer() :
        base()
    {
        _isInit = false;
        _isGamesLoaded = false;
        _isGamesLoading = false;
        _currentGameId = 0;
        _isGameUpdating = false;
        _isSeekingaRandomPlayer = false;

		// The controller must be fetched before _debug is read from it.
		_netController = NetController.GetInstance();
        _debug = _netController.debug;

        // Static event subscriptions keep this instance reachable from NetController and
        // FacebookController.
        NetController.Event_ERROR_VERSION += OnVersionServerError;

        _netPlayers = new Dictionary<int, NetPlayer>();
        _netPlayer = new NetPlayer();
        _netGames = new Dictionary<int, NetGame> ();

		//-- Facebook
		FacebookController.Event_Friends += OnFacebookFriendsLoaded;
    }

    public override string PlayerPrefs_USERID {
        get {return "tTHY56K_E€UY61";}
    }

    public override string VERSION {
        get {return "1";}
    }

    public override string SERVER {
        // The GAME_SERVER environment variable overrides the built-in address when set; ?? falls
        // back only on null, so an empty variable is returned as is.
        get {return Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://server.example/http_server/serverSalta.php";
        }
    }

    public NetPlayer player { get { return _netPlayer; } }
    public Dictionary<int, NetPlayer> players { get { return _netPlayers; } }
    public Dictionary<int, NetGame> games { get { return _netGames; } }
    public bool isConnect { get { return _netController.isConnect; } }
    public bool isConnecting { get { return _netController.isConnecting; } }
    public bool isGamesLoaded { get { return _isGamesLoaded; } }
    public bool isInit { get { return _isInit; } }
    public bool isGamesLoading { get { return _isGamesLoading; } }
    public bool isGameUpdating { get { return _isGameUpdating; } }
    public bool isSeekingaRandomPlayer { get { return _isSeekingaRandomPlayer; } }
    public int currentGameId { get { return _currentGameId; } set {_currentGameId = value;} }
    public bool isNetVersionError { get { return _isNetVersionError; } }

    //Cuando FACEBOOK carga la lista de amigos, se pasan al servidor
    void OnFacebookFriendsLoaded()
    {
        // Runs when the friends list arrives: keeps the local id from NetController, takes name
        // and social id from the logged-in user, then pushes the profile and friends string to the
        // server. The log here is written whatever _debug says.
        FacebookController facebookController =  GameManager.getInstance().facebookController;

        Debug.LogError("GameServer:OnFacebookFriendsLoaded " + facebookController.user.userName + " " + facebookController.user.id);

        _netPlayer.Set(_netController.userId, facebookController.user.userName, facebookController.user.id );

        // firstName is passed as SetFacebook's facebookName and userName as facebookUserName.
        SetFacebook(facebookController.user.id, facebookController.user.firstName, facebookController.user.userName, facebookController.friendsListString);
    }

    // GET PLAYER ////////////////////////////////////
    public NetPlayer GetPlayer(int playerId)
    {
        // Returns null rather than throwing for an unknown id; only _netPlayers is searched, while
        // the local player is kept separately in _netPlayer.
        if (_netPlayers.ContainsKey(playerId) == true)
        {
            return _netPlayers[playerId];
        }
        else
        {
            return null;
        }
    }

    // INIT //////////////////////////////////////////
    public void Init(bool debug, FacebookUser fbUser)
    {
        // Overrides the debug flag taken from the controller in the constructor.
        _debug = debug;

        // The returned call id is only logged; the reply goes to InitResultMethod, which then
        // requests LoadMe itself.
        int t = _netController.Init(this, fbUser, InitResultMethod);

        if (_debug == true) { Debug.Log("Auto Init/Connect idCall " + t); }

        
    }

    /// <summary>
    /// Requests the local profile again; the reply goes through the same ResultMeCall used during
    /// init, so Event_INIT is raised again.
    /// </summary>
    public void LoadMe()
    {

        ArrayList sendingInfo = new ArrayList();
        sendingInfo.Add("LoadMe");
        NetCall nc = _netController.CallToServer(sendingInfo, null, ResultMeCall);
    }

    public void LoadGames()
    {
        // Cleared in ResultLoadGamesCall on success and on failure alike.
        _isGamesLoading = true;

        ArrayList sendingInfo = new ArrayList();
        sendingInfo.Add("LoadGames");
        NetCall nc = _netController.CallToServer(sendingInfo, null, ResultLoadGamesCall);
    }

    public NetPlayer netPlayer
    {
        get { return _netPlayer; }
    }

    /// <summary>
    /// Unlike GetBeatList, this sends without waiting for isInit.
    /// </summary>
    public void GetBeatListAll(int maxPoints)
    {
        ArrayList sendingInfo = new ArrayList();
        sendingInfo.Add("GetBeatListAll");
        sendingInfo.Add(maxPoints.ToString());

        NetCall nc = _netController.CallToServer(sendingInfo, null, ResultBeatListAllCall);
    }

    //GetBeatList
    //Llena la lista para el top de RANKING
    public void GetBeatList(int num, int maxPoints)
    {
        if (_debug == true) { Debug.LogError("@@@ GetBeatList " + num + " " + maxPoints); }

        // Before ResultMeCall has succeeded the request is dropped with a log and no event fires,
        // so callers should wait for Event_INIT(true).
        if (_isInit == false)
        {
            Debug.LogError("Wait connexion from server");
            return;
        }

        ArrayList sendingInfo = new ArrayList();

        sendingInfo.Add("GetBeatList");
        sendingInfo.Add(num.ToString());
        sendingInfo.Add(maxPoints.ToString());
        NetCall nc = _netController.CallToServer(sendingInfo, null, ResultBeatListCall);
    }

    //SetFacebook
    //Envia la lista de amigos que tiene el usuario en Facebook, para luego utilizarla en JUGANDO CON AMIGOS
    public void SetFacebook(string facebookId, string facebookName, string facebookUserName, string facebookFriends)
    {
        ArrayList sendingInfo = new ArrayList();

        sendingInfo.Add("SetFacebook");

        // The only request here with a separate data list; the four profile fields go in it in
        // this order, while sendingInfo carries just the command.
        ArrayList sendingData = new ArrayList();

        sendingData.Add(facebookId);
        sendingData.Add(facebookName);
        sendingData.Add(facebookUserName);
        sendingData.Add(facebookFriends);

        NetCall nc = _netController.CallToServer(sendingInfo, sendingData, ResultFacebookCall);
    }

    void ResultFacebookCall(NetResult netResult)
    {
        if (_debug == true) { Debug.Log("@@@ResultFacebookCall " + "idCall:" + netResult.idCall + " userId:" + netResult.userId); }

        // On error only a debug log is written and Event_FACEBOOK is not raised; a reply without
        // mData raises it with an empty list.
        if (netResult.error != null)
        {
            if (_debug == true) { Debug.LogError(" ResultFacebookCall Error " + netResult.error); }
        }
        else if (netResult.data != null)
        {
            ArrayList mData = new ArrayList();
            if (netResult.data.ContainsKey("mData") == true)
            {
                mData = (ArrayList)netResult.data["mData"];
            }

            if (Event_FACEBOOK != null)
            {
                Event_FACEBOOK(mData);
            }
        }
    }

    // SetSaveGame ////////////////////////////////////
    // Envía el estado del jugador cuando termina un juego, dice cuantas estrellas y cuantos puntos tuvo
    public void SetSaveGame(int levelNum, int stars, int score)
    {
        ArrayList sendingInfo = new ArrayList();

        sendingInfo.Add("SetSaveGame");
        // The order sent is level, score, then stars, which is not the parameter order.
        sendingInfo.Add(levelNum.ToString());
        sendingInfo.Add(score.ToString());
        sendingInfo.Add(stars.ToString());

        NetCall nc = _netController.CallToServer(sendingInfo, null, ResultSaveGamesCall);
    }

    // GetRandomPlayer ////////////////////////////////////
    public void GetRandomPlayer()
    {
        // Cleared by ResultGetRandPlayerCall after it raises its event.
        _isSeekingaRandomPlayer = true;

        ArrayList sendingInfo = new ArrayList();
        sendingInfo.Add("GetRandPlayer");
        NetCall nc = _netController.CallToServer(sendingInfo, null, ResultGetRandPlayerCall);
    }


    /// <summary>
    /// Sends opponent id, level and result string; the reply creates the cached NetGame and sets
    /// currentGameId.
    /// </summary>
    public void NewGame(int playerOtherId, int gameLevel, string gameResult)
    {
        _isGameUpdating = true;

        ArrayList sendingInfo = new ArrayList();

        sendingInfo.Add("NewGame");
        sendingInfo.Add(playerOtherId.ToString());
        sendingInfo.Add(gameLevel.ToString());
        sendingInfo.Add(gameResult);

        NetCall nc = _netController.CallToServer(sendingInfo, null, ResulNewGameCall);


    }

    /// <summary>
    /// The reply updates only turn, date, level and state of a game that should already be cached.
    /// </summary>
    public void SetGame2(int gameId, int gameLevel, string gameResult)
    {
        _isGameUpdating = true;

        ArrayList sendingInfo = new ArrayList();

        sendingInfo.Add("SetGame2");
        sendingInfo.Add(gameId.ToString());
        sendingInfo.Add(gameLevel.ToString());
        sendingInfo.Add(gameResult);

        NetCall nc = _netController.CallToServer(sendingInfo, null, ResultSet2GameCall);
    }

    /// <summary>
    /// The reply updates both players' rank and record and the game's full result, so the game and
    /// its opponent must already be cached.
    /// </summary>
    public void SetGame1(int gameId, string gameResult)
    {
        _isGameUpdating = true;

        ArrayList sendingInfo = new ArrayList();

        sendingInfo.Add("SetGame1");
        // Unlike the other arguments, gameId is added as an int rather than its string form.
        sendingInfo.Add(gameId);
        sendingInfo.Add(gameResult);

        NetCall nc = _netController.CallToServer(sendingInfo, null, ResultSet1GameCall);
    }


    /// <summary>
    /// Expects reply keys "userName" and "facebook"; on success it chains the LoadMe request. On
    /// error only a debug log is written and Event_INIT is not raised, so listeners hear nothing.
    /// </summary>
    void InitResultMethod(NetResult netResult)
    {
        if (netResult.error == null)
        {
            //Data por defecto
            if (_debug == true) { Debug.Log("@@@InitResultMethod"); }

            _netPlayer.Set(_netController.userId, netResult.data["userName"].ToString(), netResult.data["facebook"].ToString());

            if (_debug == true) { Debug.Log("   _userName:" + _netPlayer.name); }
            if (_debug == true) { Debug.Log("   _userFacebook:" + _netPlayer.faceboock); }
            if (_debug == true) { Debug.Log("   _userFacebook:" + _netPlayer.id); }

            ArrayList sendingInfo = new ArrayList();
            sendingInfo.Add("LoadMe");

            NetCall nc = _netController.CallToServer(sendingInfo, null, ResultMeCall);
        }
        else
        {
            if (_debug == true) {Debug.LogError("Can't connect to the server (model online off");}
        }
    }

    /// <summary>
    /// Finishes init: an error raises Event_INIT(false), data fills the local player and raises
    /// Event_INIT(true), and a reply with neither does nothing.
    /// </summary>
    void ResultMeCall(NetResult netResult)
    {
        if (_debug == true) { Debug.Log("@@@ResultMeCall " + "idCall:" + netResult.idCall + " userId:" + netResult.userId); }


        //Salió mal el registro o ingreso al servidor
        if (netResult.error != null)
        {
            if (_debug == true){Debug.Log("    !!! ERROR " + netResult.error);}
            if (Event_INIT != null){Event_INIT(false);}
        }
        else if (netResult.data != null)
        {
            ArrayList mData = new ArrayList();
            if (netResult.data.ContainsKey("mData") == true)
            {
                mData = (ArrayList)netResult.data["mData"];
            }

            // The first row holds user name, social id, wins, losses, games played, rank and
            // nickname; int.Parse throws if a numeric column holds other text.
            ArrayList myInfo = (ArrayList)mData[0];

            string userName = myInfo[0].ToString();
            string userFacebook = myInfo[1].ToString();
            int totWins = int.Parse(myInfo[2].ToString());
            int totLoses = int.Parse(myInfo[3].ToString());
            int totGames = int.Parse(myInfo[4].ToString());
            int rank = int.Parse(myInfo[5].ToString());
            string apodo = myInfo[6].ToString();

            // An empty or "Guest" nickname becomes "Guest_" plus the local id, so id 42 gives
            // "Guest_42".
            if (apodo == null || apodo == string.Empty || apodo == "Guest")
            {
                apodo = "Guest_" + _netPlayer.id;
            }

            _netPlayer.Update(userName, userFacebook, totWins, totLoses, totGames, rank, apodo);
            // Set before the event so handlers already see isInit true and may call GetBeatList.
            _isInit = true;
            if (Event_INIT != null){Event_INIT(true);}
        }
    }

    /// <summary>
    /// Handler for NetController.Event_ERROR_VERSION; it only records the flag, which callers read
    /// through isNetVersionError.
    /// </summary>
    void OnVersionServerError()
    {
        if (_debug == true) { Debug.LogError("OnVersionServerError"); }
        _isNetVersionError = true;
    }

    /// <summary>
    /// Passes the raw rows to Event_BEATLISTALL, leaving parsing to subscribers; on error no event
    /// fires.
    /// </summary>
    void ResultBeatListAllCall(NetResult netResult)
    {
        if (_debug == true) { Debug.Log("@@@ResultBeatListAllCall " + "idCall:" + netResult.idCall + " userId:" + netResult.userId); }

        if (netResult.error != null)
        {
            if (_debug == true) { Debug.LogError(" ResultBeatListAllCall Error " + netResult.error); }
        }
        else if (netResult.data != null)
        {
            ArrayList mData = new ArrayList();
            if (netResult.data.ContainsKey("mData") == true)
            {
                mData = (ArrayList)netResult.data["mData"];
            }

            if (Event_BEATLISTALL != null)
            {
                Event_BEATLISTALL(mData);
            }
        }
    }

    /// <summary>
    /// Same pattern for the ranking list: raw rows go to Event_BEATLIST and errors raise nothing.
    /// </summary>
    void ResultBeatListCall(NetResult netResult)
    {
        if (_debug == true) { Debug.Log("@@@ResultBeatListCall " + "idCall:" + netResult.idCall + " userId:" + netResult.userId); }

        if (netResult.error != null)
        {
            if (_debug == true) { Debug.LogError(" ResultBeatListCall Error " + netResult.error); }
        }
        else if (netResult.data != null)
        {
            ArrayList mData = new ArrayList();
            if (netResult.data.ContainsKey("mData") == true)
            {
                mData = (ArrayList)netResult.data["mData"];
            }

            if (Event_BEATLIST != null)
            {
                Event_BEATLIST(mData);
            }
        }
    }

    /// <summary>
    /// Forwards the save reply's rows unparsed; the local player's stats are not updated here.
    /// </summary>
    void ResultSaveGamesCall(NetResult netResult)
    {
        if (_debug == true) { Debug.Log("@@@ResultSaveGamesCall " + "idCall:" + netResult.idCall + " userId:" + netResult.userId); }

        if (netResult.error != null)
        {
            if (_debug == true){Debug.LogError(" SetSaveGame Error " + netResult.error);}
        }
        else if (netResult.data != null)
        {
            ArrayList mData = new ArrayList();
            if (netResult.data.ContainsKey("mData") == true)
            {
                mData = (ArrayList)netResult.data["mData"];
            }
            if (Event_SAVEGAME != null)
            {
                Event_SAVEGAME(mData);
            }
        }
    }

    /// <summary>
    /// Rebuilds the game list. Unlike most callbacks it raises its event on error too, with false,
    /// after clearing isGamesLoading; on error isGamesLoaded keeps its previous value.
    /// </summary>
    void ResultLoadGamesCall(NetResult netResult)
    {
        if (_debug == true) { Debug.Log("@@@ResultLoadGamesCall " + "idCall:" + netResult.idCall + " userId:" + netResult.userId); }

        if (netResult.error != null)
        {
            if (_debug == true){Debug.LogError(" LoadGames Error " + netResult.error);}
        }
        else
        {
            ArrayList mData = new ArrayList();
            // With no error and no data the list ends up empty and isGamesLoaded is still set
            // true.
            if (netResult.data != null && netResult.data.ContainsKey("mData") == true)
            {
                mData = (ArrayList)netResult.data["mData"];
            }

            // Replaced rather than cleared, so games missing from the reply disappear while
            // earlier opponents stay in _netPlayers.
            _netGames = new Dictionary<int, NetGame>();

            for (int i = 0; i < mData.Count; i++)
            {
                // Each row has 15 columns: game id; opponent name, social id, id, rank and number;
                // turn; both win totals; state; date; level; last two results; and winner number.
                ArrayList game = (ArrayList)mData[i];

                int gameId = int.Parse(game[0].ToString());
                string gamePlayerOtherName = game[1].ToString();
                string gamePlayerOtherFacebook = game[2].ToString();
                int gamePlayerOtherId = int.Parse(game[3].ToString());
                int gamePlayerOtherRank = int.Parse(game[4].ToString());
                int gamePlayerOtherNum = int.Parse(game[5].ToString());
                int gameTurn = int.Parse(game[6].ToString());
                int gameTotWins = int.Parse(game[7].ToString());
                int gameTotLoses = int.Parse(game[8].ToString());
                string gameState = game[9].ToString();
                // DateTime.Parse uses the current culture, so the date text must be in a format
                // that culture accepts.
                DateTime gameDate = DateTime.Parse(game[10].ToString());
                int gameLevelNum = int.Parse(game[11].ToString());

                // An empty field means no result yet: -1 for both last results, but 0 for
                // gameLastPlayerWinNum.
                int gameLastResult1 = -1;
                if (game[12].ToString() != string.Empty)
                {
                    gameLastResult1 = int.Parse(game[12].ToString());
                }

                // For example, columns 12 to 14 holding "", "3", "" give -1, 3 and 0.
                int gameLastResult2 = -1;
                if (game[13].ToString() != string.Empty)
                {
                    gameLastResult2 = int.Parse(game[13].ToString());
                }

                int gameLastPlayerWinNum = 0;
                if (game[14].ToString() != string.Empty)
                {
                    gameLastPlayerWinNum = int.Parse(game[14].ToString());
                }


                // An opponent already cached keeps its stored name and social id; only new ids are
                // added.
                if (_netPlayers.ContainsKey(gamePlayerOtherId) == false)
                {
                    _netPlayers.Add(gamePlayerOtherId, new NetPlayer(gamePlayerOtherId, gamePlayerOtherName, gamePlayerOtherFacebook));
                }
                // Dictionary.Add throws on a repeated key, so game ids must be unique within one
                // reply.
                _netGames.Add(gameId, new NetGame(gameId, gamePlayerOtherNum, gamePlayerOtherId, gameTurn, gameTotWins, gameTotLoses, gameState, gameDate, gameLevelNum, gameLastResult1, gameLastResult2, gameLastPlayerWinNum));
            }
            _isGamesLoaded = true;
        }

        _isGamesLoading = false;

        if (Event_GAMES_LOADED != null)
        {
            Event_GAMES_LOADED(netResult.error == null);
        }
    }

    /// <summary>
    /// Applies a full round result from a 16-column row: game id, both ranks, both players' win and
    /// loss totals, turn, winner number, both game win totals, both results, date, level and state.
    /// </summary>
    void ResultSet1GameCall(NetResult netResult)
    {
        if (_debug == true) { Debug.Log("@@@ResultSet1GameCall " + "idCall:" + netResult.idCall + " userId:" + netResult.userId); }

        int gameId = 0;
        if (netResult.error != null)
        {
            if (_debug == true){Debug.Log("    !!! ERROR " + netResult.error);}
        }
        else if (netResult.data != null)
        {
            ArrayList mData = new ArrayList();
            if (netResult.data.ContainsKey("mData") == true)
            {
                mData = (ArrayList)netResult.data["mData"];
            }

            ArrayList gameInfo = (ArrayList)mData[0];

            gameId = int.Parse(gameInfo[0].ToString());
            int rank = int.Parse(gameInfo[1].ToString());
            int playerOtherRank = int.Parse(gameInfo[2].ToString());
            int totWins = int.Parse(gameInfo[3].ToString());
            int totLoses = int.Parse(gameInfo[4].ToString());
            int playerOtherTotWins = int.Parse(gameInfo[5].ToString());
            int playerOtherTotLoses = int.Parse(gameInfo[6].ToString());
            int gameTurn = int.Parse(gameInfo[7].ToString());
            int gamePlayerWinNum = int.Parse(gameInfo[8].ToString());
            int gameTotWins1 = int.Parse(gameInfo[9].ToString());
            int gameTotWins2 = int.Parse(gameInfo[10].ToString());
            int gameResult1 = int.Parse(gameInfo[11].ToString());
            int gameResult2 = int.Parse(gameInfo[12].ToString());
            DateTime gameDate = DateTime.Parse(gameInfo[13].ToString());
            int gameLevelNum = int.Parse(gameInfo[14].ToString());
            string gameState = gameInfo[15].ToString();

            // The game and its opponent must already be cached; the indexers throw
            // KeyNotFoundException otherwise.
            NetGame netGame = _netGames[gameId];
            NetPlayer otherPlayer = _netPlayers[netGame.playerOtherId];
            _netPlayer.Update(rank, totWins, totLoses);
            otherPlayer.Update(playerOtherRank, playerOtherTotWins, playerOtherTotLoses);
            _netGames[gameId].Update(gameTurn, gameTotWins1, gameTotWins2, gameResult1, gameResult2, gamePlayerWinNum, gameDate, gameLevelNum, gameState);
        }

        // Cleared before the event, so handlers see isGameUpdating false; on error the event
        // carries gameId 0.
        _isGameUpdating = false;

        if (Event_GAME_UPDATED1 != null)
        {
            Event_GAME_UPDATED1(netResult.error == null, gameId);
        }
    }

    /// <summary>
    /// Caches a newly matched opponent from a row of id, social id, rank and name.
    /// </summary>
    void ResultGetRandPlayerCall(NetResult netResult)
    {
        if (_debug == true) { Debug.Log("@@@ResultGetRandPlayerCall " + "idCall:" + netResult.idCall + " userId:" + netResult.userId); }

        int playerOtherId = 0;
        if (netResult.error != null)
        {
            if (_debug == true){Debug.Log("    !!! ERROR");}
        }
        else if (netResult.data != null)
        {
            ArrayList mData = new ArrayList();
            if (netResult.data.ContainsKey("mData") == true)
            {
                mData = (ArrayList)netResult.data["mData"];
            }

            ArrayList myPlayer = (ArrayList)mData[0];

            playerOtherId = int.Parse(myPlayer[0].ToString());
            string faceboock = myPlayer[1].ToString();
            int rank = int.Parse(myPlayer[2].ToString());
            string name = myPlayer[3].ToString();

            // An id already cached is reported as failure with that id rather than 0, and the
            // stored opponent is left untouched.
            if (_netPlayers.ContainsKey(playerOtherId) == true)
            {
                if (_debug == true) { Debug.LogError("Error muy grave. se retorna un nuevo jugador que ya existe"); }

                if (Event_NEW_RANDOM_PLAYER_SEEKED != null)
                {
                    Event_NEW_RANDOM_PLAYER_SEEKED(false, playerOtherId);
                }
                _isSeekingaRandomPlayer = false;

                return;
            }

            _netPlayers.Add(playerOtherId, new NetPlayer(playerOtherId, name, faceboock, rank));

            if (_debug == true) { Debug.Log(" mData.Count " + mData.Count); }
            if (_debug == true) { Debug.Log("player_other_id:" + playerOtherId); }
            if (_debug == true) { Debug.Log("player_other_name:" + name); }
            if (_debug == true) { Debug.Log("player_other_facebook:" + faceboock); }
        }

        // Raised before the flag is cleared, so handlers still read isSeekingaRandomPlayer as
        // true; on error playerOtherId stays 0.
        if (Event_NEW_RANDOM_PLAYER_SEEKED != null)
        {
            Event_NEW_RANDOM_PLAYER_SEEKED(netResult.error == null, playerOtherId);
        }

        _isSeekingaRandomPlayer = false;
    }

    /// <summary>
    /// Registers the game created by NewGame, adding the opponent or refreshing its name, social id
    /// and rank.
    /// </summary>
    void ResulNewGameCall(NetResult netResult)
    {
        if (_debug == true) { Debug.Log("@@@ResulNewGameCall " + "idCall:" + netResult.idCall + " userId:" + netResult.userId); }

        int gameId = 0;
        if (netResult.error != null)
        {
            if (_debug == true){Debug.Log("    !!! ERROR " + netResult.error);}
        }
        else if (netResult.data != null)
        {
            ArrayList mData = new ArrayList();
            if (netResult.data.ContainsKey("mData") == true)
            {
                mData = (ArrayList)netResult.data["mData"];
            }

            ArrayList myGame = (ArrayList)mData[0];

            gameId = int.Parse(myGame[0].ToString());
            string playerOtherNameStr = myGame[1].ToString();
            string playerOtherFacebookStr = myGame[2].ToString();
            int playerOtherId = int.Parse(myGame[3].ToString());
            int playerOtherRank = int.Parse(myGame[4].ToString());
            DateTime gameDate = DateTime.Parse(myGame[5].ToString());
            int levelNum = int.Parse(myGame[6].ToString());
            string gameState = myGame[7].ToString();

            // A game id already cached is only logged; the existing NetGame is kept and the call
            // still reports success with that id.
            if (_netGames.ContainsKey(gameId) == true)
            {
                if (_debug == true) { Debug.LogError("Error muy grave. se retorna un nuevo game que ya existe"); }
            }
            else
            {
                if (_netPlayers.ContainsKey(playerOtherId) == false)
                {
                    _netPlayers.Add(playerOtherId, new NetPlayer(playerOtherId, playerOtherNameStr, playerOtherFacebookStr, playerOtherRank));
                }
                else
                {
                    _netPlayers[playerOtherId].Update(playerOtherNameStr, playerOtherFacebookStr, playerOtherRank);
                }

                // A new game starts with the opponent as player 2, turn 2, no wins and -1 for both
                // last results and the winner; LoadGames uses -1 for an empty last result.
                _netGames.Add(gameId, new NetGame(gameId, 2, playerOtherId, 2, 0, 0, gameState, gameDate, levelNum, -1, -1, -1));
            }

            if (_debug == true) { Debug.Log(" mData.Count " + mData.Count + " game_id:" + gameId + " player_other_name:" + playerOtherNameStr + " player_other_facebook:" + playerOtherFacebookStr + " player_other_id:" + playerOtherId + " player_other_rank:" + playerOtherRank + " game_date:" + gameDate + " game_levelNum:" + levelNum + " game_state:" + gameState); }
        }

        _isGameUpdating = false;
        // Set on every path, so a failed call leaves currentGameId at 0.
        _currentGameId = gameId;

        if (Event_NEW_GAME_CREATED != null)
        {
            Event_NEW_GAME_CREATED(netResult.error == null, gameId);
        }
    }

    /// <summary>
    /// The reply row is game id, turn, date, level and state.
    /// </summary>
    void ResultSet2GameCall(NetResult netResult)
    {
        if (_debug == true) { Debug.Log("@@@ResultSet2GameCall " + "idCall:" + netResult.idCall + " userId:" + netResult.userId); }

        int gameId = 0;
        if (netResult.error != null)
        {
            if (_debug == true){Debug.Log("    !!! ERROR " + netResult.error);}
        }
        else if (netResult.data != null)
        {
            ArrayList mData = new ArrayList();
            if (netResult.data.ContainsKey("mData") == true)
            {
                mData = (ArrayList)netResult.data["mData"];
            }

            ArrayList gameInfo = (ArrayList)mData[0];

            gameId = int.Parse(gameInfo[0].ToString());
            int gameTurn = int.Parse(gameInfo[1].ToString());
            DateTime gameDate = DateTime.Parse(gameInfo[2].ToString());
            int gameLevelNum = int.Parse(gameInfo[3].ToString());
            string gameState = gameInfo[4].ToString();

            // An uncached id is only logged, and the event still reports success with that id.
            if (_netGames.ContainsKey(gameId) == false)
            { //Este debe ser un falso positivo. El game siempre ha debido existir
                if (_debug == true) { Debug.LogError("Error muy grave. no es posible que haciendo un setgame2 al retorno el game no exista"); }
            }
            else
            {
                _netGames[gameId].Update(gameTurn, gameDate, gameLevelNum, gameState);
            }

            if (_debug == true) { Debug.Log(" Game: " + gameId + " game_turn:" + gameTurn + " game_date:" + gameDate + " game_level:" + gameLevelNum + " game_state:" + gameState); }
        }

        // Cleared before the event, as in the SetGame1 reply; failures report gameId 0.
        _isGameUpdating = false;

        if (Event_GAME_UPDATED2 != null)
        {
            Event_GAME_UPDATED2(netResult.error == null, gameId);
        }
    }
}

/// <summary>
/// Holds one server call's data: the callback that receives its NetResult plus id, retry and
/// message fields; GameServer keeps the NetCall from CallToServer but reads none of its fields.
/// </summary>
public class NetCall
{
    /// <summary>
    /// InitResultMethod and every Result handler in GameServer match this signature.
    /// </summary>
    public delegate void ResultMethod(NetResult netResult);

    public ResultMethod resultMethod;
    public int idCall;
    public int userId;
    public int retry;
    public string sendMsgC;
    public string sendMsgM;
}
