/*
 * Drives a debug screen for trying server calls and the local save by hand. Start creates the
 * GameServer, subscribes to NetController's version error event and loads the local SaveGame;
 * OnDestroy drops that subscription. OnGUI shows only a Connect button until netController reports
 * a connection. After that it shows buttons that build an ArrayList, with the command name first
 * and its arguments after, and pass it to CallToServer together with a callback. Each callback
 * logs the error if there is one; otherwise it reads rows from the reply's mData list, parses
 * fields by position and logs them. The save-game callback also writes the returned best points
 * and date into the local save.
 */
using System;
using UnityEngine;
using System.Collections;

public class TestNetwork1 : MonoBehaviour {
	
    /// <summary>
    /// This public field is not assigned in this class, yet OnGUI reads it on every pass, so it
    /// must be set before the first GUI pass.
    /// </summary>
    public NetController netController;
	
	private Vector2 _scrollPosition;
	
	/// <summary>
	/// These fields keep the text-field contents between GUI passes, because OnGUI redraws every
	/// control from them each time it runs.
	/// </summary>
	string newGame_player_other_id = "";
	int newGame_levelId = 0;
	string newGame_result = "";
	
	
	int setGame_id = 0;
	int setGame_level = 0;
	string setGame_result = "";
	
	int saveGame_level = 0;
	float saveGame_time = 0;
	int saveGame_points = 0;
	int saveGame_stars = 0;
	string saveGame_result = "";
	
	
	/// <summary>
	/// Passed to netController.Init when Connect is pressed.
	/// </summary>
	GameServer _gameServer;
	/// <summary>
	/// Read and written both by the local buttons and by ResultSaveGameCall.
	/// </summary>
	SaveGame _saveGame;
	
	// Use this for initialization
	void Start ()
	{
		_gameServer = new GameServer ();
		
		// Subscribed to a static event, removed when this object is destroyed.
		NetController.Event_ERROR_VERSION += this.OnVersionServerError;
		
    	_saveGame = new SaveGame();
		// OnSaveGameLoadLocal is passed as the callback, and it logs each level's stored values.
		_saveGame.LoadLocal(OnSaveGameLoadLocal,true,true,false,false,false,false);
	}
	
	void OnDestroy()
	{
		NetController.Event_ERROR_VERSION -= this.OnVersionServerError;
	}
	
	void OnSaveGameLoadLocal()
	{
		UnityEngine.Debug.Log("@@@ OnSaveGameLoadLocal");
		// Levels are numbered from 1 through SaveGame.TOT_LEVELS inclusive.
		for (int level=1;level<=SaveGame.TOT_LEVELS;level++)
		{
				UnityEngine.Debug.Log("  - savegame.Level:"+level+ " points:"+_saveGame.GetPoints(level) + " date:"+_saveGame.GetDate(level).ToString());	
		}
	}
	
	void OnVersionServerError()
	{
        UnityEngine.Debug.Log("VERSIONES SERVER IS DIFERENT");
	}
	
	void OnGUI()
	{
		// The area leaves 100 pixels to the right, and the scroll view below is 100 pixels shorter
		// than the screen, which leaves room for the three status labels.
		float width = Screen.width - 100;
		float height = Screen.height;

		GUILayout.BeginArea(new Rect(40, 9, width,height));

		GUILayout.Label(" isConnect:" + netController.isConnect); 
		GUILayout.Label(" isConnecting:" + netController.isConnecting);
		GUILayout.Label(" userId:" + netController.userId);
		
		
		_scrollPosition = GUILayout.BeginScrollView(_scrollPosition, GUILayout.Width(width), GUILayout.Height(height - 100));
		
		
		// Server calls are offered only after connecting; until then only the Connect button is
		// drawn.
		if (!netController.isConnect)
		{
			if (GUILayout.Button("Connect/Init"))
			{
				// The returned id is only logged here; the outcome arrives later in
				// InitResultMethod.
				int idCall = netController.Init(_gameServer,null,InitResultMethod);

				UnityEngine.Debug.Log("@@@ Init " + idCall);
			}
		}
		else
		{
			if (GUILayout.Button("TestCall"))
			{
				// The first entry is the command name; any later entries are its arguments in the
				// order the command reads them.
				ArrayList paramArrayCall = new ArrayList();
				paramArrayCall.Add("TestCall");
				
				// Only TestCall passes this second list; the other calls pass null.
				ArrayList paramArrayMsg = new ArrayList();
				paramArrayMsg.Add("msgFromUnity");
				
				// The returned NetCall is not used again; the reply is handled in ResultTestCall.
				NetCall call = netController.CallToServer(paramArrayCall,paramArrayMsg,ResultTestCall);
			}


			if (GUILayout.Button("LoadMe"))
			{
				ArrayList paramArrayCall = new ArrayList();
				paramArrayCall.Add("LoadMe");
				
				NetCall call = netController.CallToServer(paramArrayCall,null,ResultMeCall);
			}

			GUILayout.Space(20);
			
			if (GUILayout.Button("LoadGames"))
			{
				ArrayList paramArrayCall = new ArrayList();
				paramArrayCall.Add("LoadGames");
				
				NetCall call = netController.CallToServer(paramArrayCall,null,ResultLoadGamesCall);
			}
			GUILayout.Space(20);			
			if (GUILayout.Button("GetRandPlayer"))
			{
 			    ArrayList paramArrayCall = new ArrayList();
			    paramArrayCall.Add("GetRandPlayer");
			
			    NetCall call = netController.CallToServer(paramArrayCall,null,ResultGetRandPlayerCall);
			}				

			GUILayout.Space(20);			
			
			// The opponent id stays text and is sent as a string, while the level is parsed to a
			// number.
			newGame_player_other_id = Print_GUITextField("Player_other_id: ",newGame_player_other_id); 
			// Parsed every GUI pass; an empty or non-numeric text reads as 0.
			int.TryParse( Print_GUITextField("LevelId: ",newGame_levelId.ToString()), out newGame_levelId); 
			newGame_result = Print_GUITextField("Game Result: ",newGame_result);
			if (GUILayout.Button("NewGame"))
			{
 			    ArrayList paramArrayCall = new ArrayList();
			    paramArrayCall.Add("NewGame");
                // The order of the arguments after the name is opponent id, then level, then
                // result text.
                paramArrayCall.Add(newGame_player_other_id);
                paramArrayCall.Add(newGame_levelId);
                paramArrayCall.Add(newGame_result);
			
			    NetCall call = netController.CallToServer(paramArrayCall,null,ResulNewGameCall);
			}				
			
			GUILayout.Space(20);
			
			// Same rule for these whole numbers.
			int.TryParse( Print_GUITextField("GameId: ",setGame_id.ToString()), out setGame_id); 
			int.TryParse( Print_GUITextField("GameLevel: ",setGame_level.ToString()), out setGame_level); 
			setGame_result = Print_GUITextField("Game Result: ",setGame_result);
			// SetGame1 sends the game id and result only, while SetGame2 also inserts the level
			// between them.
			if (GUILayout.Button("SetGame1"))
			{
 			    ArrayList paramArrayCall = new ArrayList();
			    paramArrayCall.Add("SetGame1");
                paramArrayCall.Add(setGame_id);
                paramArrayCall.Add(setGame_result);			

			    NetCall call = netController.CallToServer(paramArrayCall,null,ResultSet1GameCall);

			}	

			if (GUILayout.Button("SetGame2"))
			{
 			    ArrayList paramArrayCall = new ArrayList();
			    paramArrayCall.Add("SetGame2");
                paramArrayCall.Add(setGame_id);
                paramArrayCall.Add(setGame_level);
                paramArrayCall.Add(setGame_result);			

			    NetCall call = netController.CallToServer(paramArrayCall,null,ResultSet2GameCall);

			}	
			GUILayout.Space(20);	
			
			
			int.TryParse( Print_GUITextField("Level: ",saveGame_level.ToString()), out saveGame_level); 
			// Same rule for the time value, which is parsed as a float.
			float.TryParse( Print_GUITextField("time: ",saveGame_time.ToString()), out saveGame_time); 
			int.TryParse( Print_GUITextField("points: ",saveGame_points.ToString()), out saveGame_points); 
			int.TryParse( Print_GUITextField("stars: ",saveGame_stars.ToString()), out saveGame_stars); 
			saveGame_result = Print_GUITextField("result: ",saveGame_result);
			if (GUILayout.Button("SetSaveGame_local"))
			{
				UnityEngine.Debug.Log("@@@SetSaveGame_local ");

				// Writes only the points for the chosen level to the local save, with no server
				// call.
				_saveGame.SetPoints(saveGame_level,saveGame_points);
			}	
				
			// save game network
			if (GUILayout.Button("SetSaveGame_network and update bestPoints local"))
			{
 			    // Sends level, time, points, stars and result in that order; ResultSaveGameCall
 			    // then copies the server's best points and date back into the local save.
 			    ArrayList paramArrayCall = new ArrayList();
			    paramArrayCall.Add("SaveGame");
                paramArrayCall.Add(saveGame_level);
                paramArrayCall.Add(saveGame_time);
                paramArrayCall.Add(saveGame_points);
                paramArrayCall.Add(saveGame_stars);
                paramArrayCall.Add(saveGame_result);
			
			    NetCall call = netController.CallToServer(paramArrayCall,null,ResultSaveGameCall);
			}

			if (GUILayout.Button("GetSaveGame_local Points"))
			{
				// Reads back the local points for the level currently typed in the Level field.
				UnityEngine.Debug.Log("@@@SetSaveGame_local Level:"+saveGame_level+ " points:"+ _saveGame.GetPoints(saveGame_level));

			}			
			
			if (GUILayout.Button("GetSaveGame_local Date"))
			{
				UnityEngine.Debug.Log("@@@SetSaveGame_local Level:"+saveGame_level+ " date:"+ _saveGame.GetDate(saveGame_level));

			}					

		}
		// Each End call must pair with its Begin in the same pass, closing the scroll view before
		// the area it sits in, or the GUI layout fails.
		GUILayout.EndScrollView();
		
		GUILayout.EndArea();

		
		
	}
	
	/// <summary>
	/// Draws a label and a text field side by side and returns the edited text. Callers store the
	/// returned text back into their field, or the edit is lost on the next pass.
	/// </summary>
	string Print_GUITextField(string label,string variable)
	{
		// Concatenating with an empty string turns a null argument into an empty string before the
		// text field is drawn.
		string newVariable = string.Empty + variable;
		
 		GUILayout.BeginHorizontal ();
        GUILayout.Label(label); 
		newVariable  = GUILayout.TextField (newVariable);
		GUILayout.EndHorizontal ();
		
		return newVariable;
		
	}
	
	void InitResultMethod(NetResult netResult)
	{
		// Reads userName and facebook from the reply. A missing key makes the Hashtable return
		// null, which prints as empty text.
		if(netResult.error == null)
		{
            UnityEngine.Debug.Log("   userName:" + netResult.data["userName"]);
            UnityEngine.Debug.Log("   facebook:" + netResult.data["facebook"]);
		}
		else
		{
            UnityEngine.Debug.Log("   error:" + netResult.error);
		}
	}


	public void ResultSaveGameCall(NetResult netResult)
	{
        UnityEngine.Debug.Log("@@@ResultSaveGameCall idCall:" + netResult.idCall + " userId:" + netResult.userId);
        
	    // An error takes precedence over data; a reply with no error and null data logs nothing
	    // more.
	    if(netResult.error != null)
	    {   
            UnityEngine.Debug.Log("    !!! ERROR " + netResult.error);
        }
        else if(netResult.data != null)
        {
			// Starts empty, so a reply without mData, or with no rows, makes rData[0] throw
			// ArgumentOutOfRangeException.
			ArrayList rData = new ArrayList();
			if(netResult.data.ContainsKey("mData"))
			{
				rData = (ArrayList)(netResult.data["mData"]);
			}
			
			// Fields by position: 0 id, 1 name, 2 facebook, 3 wins, 4 rank, 5 games, 6 best
			// points, 7 near points, 8 top, 9 best points date, 10 level.
			ArrayList data = (ArrayList) rData[0];
			
			int nearPlayerId = int.Parse (data[0].ToString());
			string nearPlayerName = data[1].ToString();
			string nearPlayerFacebook = data[2].ToString();
			int nearPlayerTotWins = int.Parse (data[3].ToString());

			int nearPlayerRank	 = int.Parse (data[4].ToString());
			int nearPlayerTotGames  = int.Parse (data[5].ToString());

			int bestPoints	 = int.Parse (data[6].ToString());
			int nearPoints  = int.Parse (data[7].ToString());
			int nearPlayerTop	 = int.Parse (data[8].ToString());
			DateTime bestPointsDate = DateTime.Parse(data[9].ToString());
			// This local variable hides the field of the same name, so the level written below is
			// the one the server returned, not the one typed in.
			int saveGame_level  = int.Parse (data[10].ToString());
			
			UnityEngine.Debug.Log("nearPlayerId "+nearPlayerId+" nearPlayerName:"+nearPlayerName+ " nearPlayerFacebook:"+nearPlayerFacebook + " nearPlayerTotWins:" + nearPlayerTotWins 
			+ " nearPlayerRank:" + nearPlayerRank
			+ " nearPlayerTotGames:" + nearPlayerTotGames
			+ " bestPoints:" + bestPoints
			+ " nearPoints:" + nearPoints
			+ " nearPlayerTop:" + nearPlayerTop
			+ " bestPointsDate:" + bestPointsDate
			);
			
			// Replaces the local points and date for that level with the server's best values.
			_saveGame.SetPoints(saveGame_level,bestPoints);
			_saveGame.SetDate(saveGame_level,bestPointsDate);
        }   
	}
	
	public void ResultMeCall(NetResult netResult)
	{
        UnityEngine.Debug.Log("@@@ResultMeCall idCall:" + netResult.idCall + " userId:" + netResult.userId);
        
	    if(netResult.error != null)
	    {   
            UnityEngine.Debug.Log("    !!! ERROR " + netResult.error);
        }
        else if(netResult.data != null)
        {
			ArrayList rData = new ArrayList();
			if(netResult.data.ContainsKey("mData"))
			{
				rData = (ArrayList)(netResult.data["mData"]);
			}
			

			// Fields by position: 0 name, 1 facebook, 2 wins, 3 losses, 4 games, 5 rank. The
			// values are only logged and not stored.
			ArrayList data = (ArrayList) rData[0];
			
			string player_name = data[0].ToString();
			string player_facebook = data[1].ToString();
			int player_totWins	 = int.Parse (data[2].ToString());
			int player_totLose  = int.Parse (data[3].ToString());
			int player_totGames  = int.Parse (data[4].ToString());
			int player_rank	 = int.Parse (data[5].ToString());
			UnityEngine.Debug.Log("player_name "+player_name+ " player_facebook:"+player_facebook + " player_totWins:" + player_totWins + " player_totLose:" + player_totLose + " player_totGames:" + player_totGames + " player_rank:" + player_rank);
			
        }   
	}		

	public void ResultTestCall(NetResult netResult)
	{
		UnityEngine.Debug.Log("@@@ResultTestCall idCall:" + netResult.idCall + " userId:" + netResult.userId);
        
	    if(netResult.error != null)
	    {   
            UnityEngine.Debug.Log("    !!! ERROR " + netResult.error);
        }
        else if(netResult.data != null)
        {
			ArrayList cData = new ArrayList();
			ArrayList mData = new ArrayList();
			if(netResult.data.ContainsKey("cData"))
			{
				cData = (ArrayList)(netResult.data["cData"]);
			}
			// cData holds the echoed message text, then a number. mData must hold at least two
			// rows: the first gives a name, and the second gives text and a number.
			string txtMsgParam = cData[0].ToString();
			int intParam = int.Parse (cData[1].ToString());
			
			if(netResult.data.ContainsKey("mData"))
			{
				mData = (ArrayList)(netResult.data["mData"]);
			}

			ArrayList data = (ArrayList) mData[0];
			ArrayList data1 = (ArrayList) mData[1];

			string name = data[0].ToString();
			string txtString1 = data1[0].ToString();
			int intString1 = int.Parse (data1[1].ToString());
			UnityEngine.Debug.Log("txtMsgParam:" + txtMsgParam + " intParam:" + intParam + " name:" + name + " txtString1:" + txtString1 + " intString1:" + intString1);
        }   
	}		

    private void ResultLoadGamesCall(NetResult netResult)
    {
		UnityEngine.Debug.Log("@@@ResultLoadGamesCall idCall:" + netResult.idCall + " userId:" + netResult.userId);
        
	    if(netResult.error != null)
	    {   
            UnityEngine.Debug.Log("    !!! ERROR " + netResult.error);
        }
        else if(netResult.data != null)
        {
			ArrayList rData = new ArrayList();
			if(netResult.data.ContainsKey("mData"))
			{
				rData = (ArrayList)(netResult.data["mData"]);
			}
			
			// One game per row; an empty or missing mData makes the loop run zero times.
			for(int i=0;i<rData.Count;i++)
			{
			
				ArrayList data = (ArrayList) rData[i];
				
				int game_id  = int.Parse (data[0].ToString());
				string player_other_name = data[1].ToString();
				string player_other_facebook = data[2].ToString();
				int player_other_id = int.Parse (data[3].ToString());
				int player_other_rank = int.Parse (data[4].ToString());
				int	otherPlayerNum = int.Parse (data[5].ToString());
				int turn  = int.Parse (data[6].ToString());
				int	totWins = int.Parse (data[7].ToString());
				int	totLoses = int.Parse (data[8].ToString());
				string game_state  = data[9].ToString();
				System.DateTime game_date = DateTime.Parse(data[10].ToString());
				int game_level  = int.Parse (data[11].ToString());
				// Rounds played are wins plus losses; for example, 3 wins and 2 losses give 5, the
				// same sum as NetGame.totPartidas.
				int game_numPartidas = totWins + totLoses;
				// An empty column keeps -1. For example, "" gives -1, while "7" gives 7.
				int lastGame_result1 = -1;
				if (data[12].ToString() != string.Empty)
				{
                    lastGame_result1 = int.Parse(data[12].ToString());
				}
				
				int lastGame_result2	 = -1;
				if (data[13].ToString() != string.Empty)
				{
                    lastGame_result2 = int.Parse(data[13].ToString());
				}
				
				// The winner column is kept as text and not parsed.
				string lastGame_playerWin = data[14].ToString();
				
				UnityEngine.Debug.Log("game "+game_id+" player_other_name:"+player_other_name+ " player_other_id:" + player_other_id 
				+ " otherPlayerNum:" + otherPlayerNum + " turn:" + turn + " player_other_facebook:" + player_other_facebook 
				+ " totWins:" + totWins + " totLoses:" + totLoses + " game_state:" + game_state + " game_date:" + game_date + " game_level:" + game_level 
				+ " game_numPartidas:" + game_numPartidas + " lastGame_result1:" + lastGame_result1 + " lastGame_result2:" + lastGame_result2
				+ " lastGame_playerWin:" + lastGame_playerWin);
			}
			
		}   
    }      
	
    private void ResultSet1GameCall(NetResult netResult)
    {
		UnityEngine.Debug.Log("@@@ResultSet1GameCall idCall:" + netResult.idCall + " userId:" + netResult.userId);
        
	    if(netResult.error != null)
	    {   
            UnityEngine.Debug.Log("    !!! ERROR " + netResult.error);
        }
        else if(netResult.data != null)
        {
			ArrayList rData = new ArrayList();
			if(netResult.data.ContainsKey("mData"))
			{
				rData = (ArrayList)(netResult.data["mData"]);
			}
			
			// Fields 0 to 13 by position once both players' loses (4 and 6) are dropped; the state
			// is parsed as a number here, while NetGame stores it as a string.
			ArrayList data = (ArrayList) rData[0];
			// Removing index 6 before index 4 keeps index 4 pointing at its original element.
			// Afterwards original index 5 becomes 4 (other_totWins), and original index 7 becomes
			// 5 (game_turn).
			data.RemoveAt(6); data.RemoveAt(4);
			
			int game_id  = int.Parse (data[0].ToString());

			int you_rank	 = int.Parse (data[1].ToString());			
			int other_rank	 = int.Parse (data[2].ToString());
			
			int	you_totWins	 = int.Parse (data[3].ToString());
			int	other_totWins	 = int.Parse (data[4].ToString());
			
			int game_turn  = int.Parse (data[5].ToString());
			int game_playerWinNum  = int.Parse (data[6].ToString());
			
			
			int game_totWins1	 = int.Parse (data[7].ToString());
			int game_totWins2	 = int.Parse (data[8].ToString());
			
			int game_result1	 = int.Parse (data[9].ToString());
			int game_result2	 = int.Parse (data[10].ToString());
			
			
			DateTime game_date = DateTime.Parse(data[11].ToString());
			int game_level  = int.Parse (data[12].ToString());
			// The game state is parsed as a number, so non-numeric text throws FormatException.
			int game_state  = int.Parse (data[13].ToString());

			UnityEngine.Debug.Log(" Game: " + game_id 
			+ " you_rank:" + you_rank + " other_rank:" + other_rank
			+ " you_totWins:" + you_totWins + " other_totWins:" + other_totWins
			+ " game_turn:" + game_turn + " game_playerWinNum:" + game_playerWinNum
			+ " game_totWins1:" + game_totWins1 + " game_totWins2:" + game_totWins2
			+ " game_result1:" + game_result1 + " game_result2:" + game_result2
			+ " game_date:" + game_date
			+ " game_level:" + game_level
			+ " game_state:" + game_state);
			
		}   
    }      
	
	private void ResultSet2GameCall(NetResult netResult)
    {
		UnityEngine.Debug.Log("@@@ResultSet2GameCall idCall:" + netResult.idCall + " userId:" + netResult.userId);
        
	    if(netResult.error != null)
	    {   
            UnityEngine.Debug.Log("    !!! ERROR " + netResult.error);
        }
        else if(netResult.data != null)
        {
			ArrayList rData = new ArrayList();
			if(netResult.data.ContainsKey("mData"))
			{
				rData = (ArrayList)(netResult.data["mData"]);
			}
			
			// The reply row has five fields: id, turn, date, level and state.
			ArrayList data = (ArrayList) rData[0];
			
			int game_id  = int.Parse (data[0].ToString());
			int game_turn  = int.Parse (data[1].ToString());
			
			
			DateTime game_date = DateTime.Parse(data[2].ToString());
			int game_level  = int.Parse (data[3].ToString());
			int game_state  = int.Parse (data[4].ToString());

			UnityEngine.Debug.Log(" Game: " + game_id 
			+ " game_turn:" + game_turn 
			+ " game_date:" + game_date
			+ " game_level:" + game_level
			+ " game_state:" + game_state);
		   }   
    }
	
	private void ResultGetRandPlayerCall(NetResult netResult)
    {
		UnityEngine.Debug.Log("@@@ResultGetRandPlayerCall idCall:" + netResult.idCall + " userId:" + netResult.userId);
        
	    if(netResult.error != null)
	    {   
            // Unlike the other callbacks, this one does not log the error text.
            UnityEngine.Debug.Log("    !!! ERROR");
        }
        else if(netResult.data != null)
        {
			ArrayList rData = new ArrayList();
			if(netResult.data.ContainsKey("mData"))
			{
				rData = (ArrayList)(netResult.data["mData"]);
			}
			
			// Only the first row is read, although the total row count is logged. Fields by
			// position: 0 id, 1 facebook, 2 rank, 3 name.
			ArrayList data = (ArrayList) rData[0];
			int player_other_id = int.Parse (data[0].ToString());
			string player_other_facebook = data[1].ToString();
			int player_other_rank  = int.Parse (data[2].ToString());
			string player_other_name = data[3].ToString();
			
			UnityEngine.Debug.Log(" mData.Count " + rData.Count);
			UnityEngine.Debug.Log("player_other_id:"+player_other_id);
			UnityEngine.Debug.Log("player_other_name:"+player_other_name);
			UnityEngine.Debug.Log("player_other_facebook:"+player_other_facebook);

		   }   
    }   
	
	private void ResulNewGameCall(NetResult netResult)
	{
		UnityEngine.Debug.Log("@@@ResulNewGameCall idCall:" + netResult.idCall + " userId:" + netResult.userId);
        
	    if(netResult.error != null)
	    {   
            UnityEngine.Debug.Log("    !!! ERROR " + netResult.error);
        }
        else if(netResult.data != null)
        {
			ArrayList rData = new ArrayList();
			if(netResult.data.ContainsKey("mData"))
			{
				rData = (ArrayList)(netResult.data["mData"]);
			}
			
			// Fields by position: 0 game id, 1 opponent name, 2 facebook, 3 opponent id, 4 rank, 5
			// date, 6 level, 7 state.
			ArrayList data = (ArrayList) rData[0];

			int game_id  = int.Parse (data[0].ToString());
			string player_other_name = data[1].ToString();
			string player_other_facebook = data[2].ToString();
			int player_other_id = int.Parse (data[3].ToString());
            int player_other_rank = int.Parse (data[4].ToString());
			DateTime game_date = DateTime.Parse(data[5].ToString());
			int game_levelId  = int.Parse (data[6].ToString());
			int game_state  = int.Parse (data[7].ToString());
			
			UnityEngine.Debug.Log(" mData.Count "+rData.Count+" game_id:"+game_id+ " player_other_name:"+player_other_name+" player_other_facebook:" + player_other_facebook + " player_other_id:" + player_other_id + " player_other_rank:" + player_other_rank + " game_date:" + game_date + " game_levelId:" + game_levelId + " game_state:" + game_state);
        }		

    }
	

    /// <summary>
    /// Logs the raw contents of both lists through NetController.PrintArrayData. A missing key
    /// leaves its list empty, so the count logged is 0 and nothing is indexed.
    /// </summary>
    public void ResultCall(NetResult netResult)
    {
        UnityEngine.Debug.Log("@@@ResultCall idCall:" + netResult.idCall + " userId:" + netResult.userId);
        
	    if(netResult.error != null)
	    {   
            UnityEngine.Debug.Log("    !!! ERROR " + netResult.error);
        }
        else if(netResult.data != null)
        {
			ArrayList cData = new ArrayList();
			ArrayList mData = new ArrayList();
			if(netResult.data.ContainsKey("cData"))
			{
				cData = (ArrayList)(netResult.data["cData"]);
			}
			if(netResult.data.ContainsKey("mData"))
			{
				mData = (ArrayList)(netResult.data["mData"]);
			}
						
            UnityEngine.Debug.Log(" cData.Count " + cData.Count);
            UnityEngine.Debug.Log("cData:" + NetController.PrintArrayData(cData));
            UnityEngine.Debug.Log(" mData.Count " + mData.Count);
            UnityEngine.Debug.Log("mData:" + NetController.PrintArrayData(mData));
			
		
		}   
		
	}
}
