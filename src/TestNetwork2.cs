/*
 * Drives a test screen for a game server and a local save game using Unity's immediate-mode GUI,
 * with OnGUI choosing one screen from the current State on every GUI pass. Start creates the
 * server and save objects, subscribes to three static server events and connects; OnDestroy
 * removes those handlers. Buttons and server callbacks move the screen between the menu,
 * single-player save editing, the online game list, one game's turn and the challenge to a random
 * opponent. Form text lives in fields so typed input survives between GUI passes.
 */
using UnityEngine;

/// <summary>
/// Testeo pantalla local
/// </summary>
public class TestNetwork2 : MonoBehaviour {
    /// <summary>
    /// Selects which OnGUI_ method draws; changed by buttons here and by the three server event
    /// handlers.
    /// </summary>
    public enum State {
        MENU,
        SINGLEPLAYER,
        MULTIPLAYER_GAMES,
        MULTIPLAYER_GAME_PLAY,
        MULTIPLAYER_GAME_NEW
    }

    State _state;
    GameServer _gameServer;
    /// <summary>
    /// Opponent id returned by the random seek; 0 means no opponent yet, which makes the new-game
    /// screen request one.
    /// </summary>
    int _randomPlayerId;
    int _newGameId;
    SaveGame _saveGame;

    /// <summary>
    /// IMGUI text fields return the edited string on each pass, so it has to be stored back here or
    /// typing would be lost.
    /// </summary>
    string _form_game_result=string.Empty;
    string _form_playerId = string.Empty;
    string _form_game_level = string.Empty;

    /// <summary>
    /// Save-game form: an empty string means leave that value unchanged for the level.
    /// </summary>
    string _form_sg_level = string.Empty;
    string _form_sg_points = string.Empty;
    string _form_sg_date = string.Empty;
    string _form_sg_time = string.Empty;
    string _form_sg_stars = string.Empty;
    string _form_sg_result = string.Empty;

    void Awake () 
    {
        _state = State.MENU;
    }

    void Start () 
    {
        _gameServer = new GameServer();

        // The events are static, so each handler holds a reference to this component until it is
        // removed in OnDestroy.
        GameServer.Event_NEW_RANDOM_PLAYER_SEEKED += OnNewRandomPlayerSeeked;
        GameServer.Event_NEW_GAME_CREATED += OnNewGameCreated;
        GameServer.Event_GAME_UPDATED2 += OnGameUpdate2;

        _saveGame = new SaveGame();
        // All six flags are true and no callback is given, matching the LoadLocal signature shown
        // on the single-player screen.
        _saveGame.LoadLocal(null, true, true, true, true, true, true);

        _gameServer.Init(true, null);
    }

    void OnDestroy()
    {
        GameServer.Event_NEW_RANDOM_PLAYER_SEEKED -= OnNewRandomPlayerSeeked;
        GameServer.Event_NEW_GAME_CREATED -= OnNewGameCreated;
        GameServer.Event_GAME_UPDATED2 -= OnGameUpdate2;
    }

    /// <summary>
    /// Elige un juego disponible para jugar
    /// </summary>
    public void PlayGameOnline(int gameId)
    {
        // The play screen reads currentGameId to find the game in the server's games collection.
        _gameServer.currentGameId = gameId;
        _state = State.MULTIPLAYER_GAME_PLAY;
    }

    /// <summary>
    /// Empieza un Partida Nueva online
    /// </summary>
    public void NewGameOnline()
    {
        // 0 clears the selected game.
        _gameServer.currentGameId = 0;
        _state = State.MULTIPLAYER_GAME_NEW;
    }

    void OnGUI() {
        // Leaves a 20-pixel margin on each side; on an 800x600 screen the area is 760x560.
        GUILayout.BeginArea(new Rect(20,20,Screen.width-40, Screen.height-40));

        switch (_state) 
        {
            case State.MENU: OnGUI_Menu(); break;
            case State.SINGLEPLAYER: OnGUI_SinglePlayer(); break;
            case State.MULTIPLAYER_GAMES: OnGUI_MultiPlayerGames(); break;
            case State.MULTIPLAYER_GAME_PLAY: OnGUI_MultiPlayerGamePlay(); break;
            case State.MULTIPLAYER_GAME_NEW: OnGUI_MultiPlayerGameNew(); break;
        }

        GUILayout.EndArea();
    }


    void OnGUI_Menu()
    {
        GUILayout.Label("MENU");

        // A version error takes priority over connection state, so no connect button is offered
        // then.
        if (_gameServer.isNetVersionError) {
            GUILayout.Label("You need an update to play online");
        } else if (!_gameServer.isConnect) {
            // While a connection attempt is running only a label is drawn, so the button cannot
            // start a second Init.
            if (_gameServer.isConnecting) {
                GUILayout.Label("Connecting to server");
            } else if (GUILayout.Button("Connect to server")) {
                _gameServer.Init(true, null);
            }
        } else {
            GUILayout.Label(" UserId:" + _gameServer.player.id);
            GUILayout.Label(" UserName:" + _gameServer.player.name);
            GUILayout.Label(" UserFacebook:" + _gameServer.player.faceboock);

            // Each statistic appears only when it is zero or more.
            if (_gameServer.player.totWins >= 0) {
                GUILayout.Label(" Total Wins:" + _gameServer.player.totWins);
            }
            if (_gameServer.player.totLoses >= 0) {
                GUILayout.Label(" Total Loses:" + _gameServer.player.totLoses);
            }
            if (_gameServer.player.totGames >= 0) {
                GUILayout.Label(" Total Games played:" + _gameServer.player.totGames);
            }
            if (_gameServer.player.rank >= 0) {
                GUILayout.Label(" You Rank:" + _gameServer.player.rank);
            }
        }

        if (GUILayout.Button("Simgle Player")) {
            _state = State.SINGLEPLAYER;
        }

        // The && skips drawing the button at all while disconnected.
        if (_gameServer.isConnect && GUILayout.Button("MultiPlayer")) {
            _state = State.MULTIPLAYER_GAMES;
        }
    }

    void OnGUI_SinglePlayer()
    {
        GUILayout.Label("SINGLE PLAYER");

        // Levels are numbered from 1 through TOT_LEVELS inclusive.
        for (int i = 1; i <= SaveGame.TOT_LEVELS; i++) {
            GUILayout.Label("Level "+i 
                +"  date:"+_saveGame.GetDate(i)
                +" points:"+_saveGame.GetPoints(i)
                +" time:"+_saveGame.GetTime(i)
                +" stars:"+_saveGame.GetStars(i)
                +" result:"+_saveGame.GetResult(i));
        }

        GUILayout.Space(20);

        GUILayout.Label("When you Load the savegame you have to chose which type of data do you want");
        GUILayout.Label("LoadLocal (onSaveGameLoadLocal, loadPoints, loadDate, loadTime, loadStars, loadResult)");
        
        GUILayout.BeginHorizontal();
        GUILayout.Label("Level Num:");
        _form_sg_level = GUILayout.TextField(_form_sg_level);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("Date: (leave nothing to not update that)");
        _form_sg_date = GUILayout.TextField(_form_sg_date);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("Points: (leave nothing to not update that)");
        _form_sg_points = GUILayout.TextField(_form_sg_points);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("Time: (leave nothing to not update that)");
        _form_sg_time = GUILayout.TextField(_form_sg_time);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("Stars: (leave nothing to not update that)");
        _form_sg_stars = GUILayout.TextField(_form_sg_stars);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.Label("Result: (leave nothing to not update that)");
        _form_sg_result = GUILayout.TextField(_form_sg_result);
        GUILayout.EndHorizontal();

        // The button is drawn first and the level field is checked only on a click; each non-empty
        // field is parsed and written, so a level of 3 with only Stars set to 2 changes just that
        // level's stars.
        if (GUILayout.Button("UPDATE") && _form_sg_level != string.Empty) {
            // int.Parse throws if the text is not an integer; the other Parse calls below behave
            // the same way.
            int level = int.Parse(_form_sg_level);

            if (_form_sg_points != string.Empty) {
                _saveGame.SetPoints(level, int.Parse(_form_sg_points));
            }

            if (_form_sg_time != string.Empty) {
                _saveGame.SetTime(level, float.Parse(_form_sg_time));
            }

            if (_form_sg_date != string.Empty) {
                _saveGame.SetDate(level, System.DateTime.Parse(_form_sg_date));
            }

            if (_form_sg_stars != string.Empty) {
                _saveGame.SetStars(level, int.Parse(_form_sg_stars));
            }

            if (_form_sg_result != string.Empty) {
                _saveGame.SetResult(level, _form_sg_result);
            }
        }

        if (GUILayout.Button("Menu")) {
            _state = State.MENU;
        }
    }

    void OnGUI_MultiPlayerGames()
    {
        GUILayout.Label("MULTIPLAYER");

        GUILayout.Label(" UserId:" + _gameServer.player.id);
        GUILayout.Label(" UserName:" + _gameServer.player.name);
        GUILayout.Label(" UserFacebook:" + _gameServer.player.faceboock);

        // OnGUI runs several times per frame, so the isGamesLoading check keeps LoadGames from
        // being requested again while a load is in progress.
        if (!_gameServer.isGamesLoaded) {
            if (!_gameServer.isGamesLoading) {
                _gameServer.LoadGames();
            }
            GUILayout.Label("Loading Games...");
        } else {
            GUILayout.Label("Games: " + _gameServer.games.Count);
            foreach (var kpv in _gameServer.games) {
                NetGame game = kpv.Value;
                // Looks up the opponent by id for the name shown in the row.
                NetPlayer playerOther = _gameServer.players[game.playerOtherId];

                GUILayout.BeginHorizontal();
                // Only games where it is this player's turn get a PLAY button; the others show
                // WAIT.
                if (game.isMyTurn) {
                    if (GUILayout.Button("PLAY", GUILayout.Height(50))) {
                        PlayGameOnline(game.id);
                    }
                } else {
                    GUILayout.Label("WAIT");
                }
                GUILayout.BeginVertical();
                GUILayout.Label(kpv.Key+" "+ playerOther.name + "(" +game.id+") wins:" + game.totWins + " Loses:" + game.totLoses + " date:" + game.date);
                GUILayout.Label("Level " + game.levelNum + " State:"+game.gameState+"||| turn:" + game.turnNum + " otherNum:" + game.playerOther_num+" playerNum:"+game.player_num);
                GUILayout.EndVertical();
                
                GUILayout.EndHorizontal();
            }
        }

        if (GUILayout.Button("New Random Game")) {
            // Sets currentGameId to 0; the state it sets is replaced on the next line, so the
            // new-game screen opens.
            PlayGameOnline(0);
            _state = State.MULTIPLAYER_GAME_NEW;
        }

        if (GUILayout.Button("Menu")) {
            _state = State.MENU;
        }
    }


    void OnGUI_MultiPlayerGamePlay()
    {
        GUILayout.Label("MULTIPLAYER : GAME " + _gameServer.currentGameId);

        // If the id is not in the loaded games, an error is logged and the rest of the screen is
        // skipped for this pass.
        if (!_gameServer.games.ContainsKey(_gameServer.currentGameId)) {
            Debug.LogError("Incorrect game ID "+_gameServer.currentGameId);
            return;
        }

        NetGame game = _gameServer.games[_gameServer.currentGameId];

        if (!_gameServer.players.ContainsKey(game.playerOtherId)) {
            Debug.LogError("Incorrect player ID " + game.playerOtherId);
            return;
        }

        NetPlayer playerOther = _gameServer.players[game.playerOtherId];

        GUILayout.Label(_gameServer.player.name + "(" + _gameServer.player.id + ") Vs " + playerOther.name + "(" + playerOther.id + ")");
        GUILayout.Label(playerOther.name+"(" + game.id + ") wins:" + game.totWins + " Loses:" + game.totLoses + " date:" + game.date);
        GUILayout.Label("Level " + game.levelNum + " State:" + game.gameState + " turn:" + game.turnNum +" "+game.playerOther_num);

        // While a SetGame call is in progress only a status label is drawn, so no second submit
        // can be clicked.
        if (_gameServer.isGameUpdating) {
            GUILayout.Label("Updating game state");
        } else {

            // Three cases: waiting on the opponent, answering a challenge when gameState is the
            // text "1", or sending a new challenge to the same opponent.
            if (!game.isMyTurn) {

                GUILayout.Label("A new Challenge has been send to " + playerOther.name);
                GUILayout.Label("Now you have to wait their move");
                
            } else if (game.gameState == "1") {
                //SET1!!!!!!! SET YOUR GAME!!
                GUILayout.Label("Play the challenge send by " + playerOther.name);

                GUILayout.BeginHorizontal();
                GUILayout.Label("Game Result:");
                _form_game_result = GUILayout.TextField(_form_game_result);
                GUILayout.EndHorizontal();
                if (GUILayout.Button("SET1")) {
                    // The result text is sent exactly as typed; OnGameUpdate2 later returns to the
                    // game list.
                    _gameServer.SetGame1(game.id, _form_game_result);
                }

            } else {
                //SET2 new game, set the new random;
                GUILayout.Label("Send a new challenge to " + playerOther.name);

                GUILayout.BeginVertical();
                GUILayout.Label("Other Player: " + playerOther.name + "(" + playerOther.id + ") rank:" + playerOther.rank + " facebook" + playerOther.faceboock);

                GUILayout.BeginHorizontal();
                GUILayout.Label("Game Level:");
                _form_game_level = GUILayout.TextField(_form_game_level, GUILayout.Width(100));
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                GUILayout.Label("Game Result:");
                _form_game_result = GUILayout.TextField(_form_game_result, GUILayout.Width(100));
                GUILayout.EndHorizontal();

                int level;
                // A click with a level that is not an integer does nothing, because TryParse fails
                // and SetGame2 is not called.
                if (GUILayout.Button("SET2") && int.TryParse(_form_game_level, out level)) {
                    _gameServer.SetGame2(game.id, level, _form_game_result);
                }

                GUILayout.EndVertical();
            }
        }

        GUILayout.Space(20);

        if (GUILayout.Button("Menu")) {
            _state = State.MENU;
        }
    }

    void OnGUI_MultiPlayerGameNew()
    {
        GUILayout.Label("MULTIPLAYER : NEWGAME");

        GUILayout.BeginHorizontal();
        // While NewGame is in progress the opponent's name is shown in place of the form.
        if (_gameServer.isGameUpdating) {
            NetPlayer playerOther = _gameServer.GetPlayer(_randomPlayerId);
            GUILayout.Label("Sending new Challenge to " + playerOther.name);

        } else if (_gameServer.isSeekingaRandomPlayer) {
            GUILayout.Label("Getting a good random player for you...");

        } else {
            // With no opponent id and no search running, a random player is requested;
            // OnNewRandomPlayerSeeked stores the id it gets.
            if (_randomPlayerId == 0) {
                _gameServer.GetRandomPlayer();
            } else {

                // The id is known from the seek callback.
                NetPlayer playerOther = _gameServer.GetPlayer(_randomPlayerId);

                GUILayout.BeginVertical();

                GUILayout.Label("Other Player: " + playerOther.name + "(" + playerOther.id + ") rank:" + playerOther.rank+" facebook"+playerOther.faceboock);

                GUILayout.BeginHorizontal();
                GUILayout.Label("Game Level:");
                _form_game_level = GUILayout.TextField(_form_game_level,GUILayout.Width(100));
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                GUILayout.Label("Game Result:");
                _form_game_result = GUILayout.TextField(_form_game_result,GUILayout.Width(100));
                GUILayout.EndHorizontal();




                int level;
                // As with SET2, the level must parse as an integer before NewGame is sent with the
                // stored opponent id.
                if (GUILayout.Button("SET CHALLENGE") && int.TryParse(_form_game_level, out level))
                {
                    _gameServer.NewGame(_randomPlayerId, level, _form_game_result);
                }

                GUILayout.EndVertical();
            }

        }
        GUILayout.EndHorizontal();
    }

    /// <summary>
    /// Stores the id even on failure, then on failure logs an error, clears it back to 0 and
    /// returns to the game list; on success the new-game screen shows the form for that player.
    /// </summary>
    void OnNewRandomPlayerSeeked(bool succes, int randomPlayerId) {
        _randomPlayerId = randomPlayerId;
        Debug.Log("OnNewRandomPlayerSeeked succes" + succes +" "+_randomPlayerId);
        if (!succes) {
            Debug.LogError("ERROR durante la busqueda de jugador random, probablemente has jugado con todos");
            _state = State.MULTIPLAYER_GAMES;
            _randomPlayerId = 0;
        }
    }
    void OnNewGameCreated(bool succes, int newGameId)
    {
        // Clears the opponent so a later new game seeks a fresh one, then opens the play screen,
        // which shows the game stored in currentGameId.
        _randomPlayerId = 0;
        Debug.Log("OnNewGameCreated " + newGameId);
        _state = State.MULTIPLAYER_GAME_PLAY;
    }
    /// <summary>
    /// Sent after a game update; returns to the game list.
    /// </summary>
    void OnGameUpdate2(bool succes, int newGameId)
    {
        Debug.Log("OnGameUpdate2 "+newGameId);
        _state = State.MULTIPLAYER_GAMES;
       
    }
}
