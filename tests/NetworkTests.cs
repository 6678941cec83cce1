/*
 * Drives the network test scenes and the Menu's server-backed screens against a local game server
 * started by Play.Server. Replies arrive over later frames, so Shows and Call poll
 * Engine.RunUntil, up to 5, for screen text or a log line. Each prefs file acts as one device:
 * loading a scene with the other file switches player, and Engine.Type fills numbered fields
 * before a button sends its call. One test calls NetController and GameServer directly to see
 * failed calls reach callbacks, events and busy flags.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class NetworkTests
{
	static bool Shows(string text)
	{
		return Engine.RunUntil(() => Engine.Screen().Contains(text), 5);
	}

	static void OnScreen(params string[] texts)
	{
		string screen = Engine.Screen();
		foreach (string text in texts) Assert.Contains(text, screen);
	}

	static void Call(string button, string logged)
	{
		// The button name and the awaited text are passed as assert messages, so a failure names
		// the step that stopped.
		Assert.True(Engine.Click(button), button);
		Assert.True(Engine.RunUntil(() => Play.Logged(logged), 5), logged);
	}

	// TestNetwork1 connected with that PlayerPrefs file.
	static void Connect(string prefs)
	{
		Play.Scene("TestNetwork1", prefs);
		Engine.Click("Connect/Init");
		Assert.True(Shows(" isConnect:True"));
	}

	// TestNetwork2 with that PlayerPrefs file, once its menu shows the player.
	static void Menu(string prefs)
	{
		Play.Scene("TestNetwork2", prefs);
		Assert.True(Shows(" You Rank:"));
	}

	[Fact]
	public void TestNetwork1LogsTheParsedReplyOfEachCall()
	{
		using (Play.Server())
		{
			string p1 = Play.NewPrefs(), p2 = Play.NewPrefs();
			// p2 connects first and becomes user 1. p1 then becomes user 2, which the screen
			// shows.
			Connect(p2);
			Connect(p1);
			OnScreen(" userId:2");
			Call("TestCall", "txtMsgParam:msgFromUnity intParam:2 name:Guest txtString1:msgFromUnity intString1:2");
			Call("LoadMe", "player_name Guest player_facebook: player_totWins:0 player_totLose:0 player_totGames:0 player_rank:1");
			Call("GetRandPlayer", "player_other_id:1");
			Engine.Type(1, "1");
			Engine.Type(2, "3");
			Engine.Type(3, "100");
			Call("NewGame", "game_id:1 player_other_name:Guest player_other_facebook: player_other_id:1 player_other_rank:1");
			Call("LoadGames", "game 1 player_other_name:Guest player_other_id:1 otherPlayerNum:2 turn:2 player_other_facebook: totWins:0 totLoses:0 game_state:1");

			// Back as p2, who answers game 1 with 150 against 100 and wins. That sets wins to 1
			// and ranks to 1 and 2. After SetGame2 passes the turn, a second SetGame2 is refused
			// with "not your turn".
			Connect(p2);
			Engine.Type(4, "1");
			Engine.Type(6, "150");
			Call("SetGame1", "Game: 1 you_rank:1 other_rank:2 you_totWins:1 other_totWins:0 game_turn:2 game_playerWinNum:2 game_totWins1:0 game_totWins2:1 game_result1:100 game_result2:150");
			Engine.Type(5, "2");
			Engine.Type(6, "80");
			Call("SetGame2", "Game: 1 game_turn:1");
			Call("SetGame2", "!!! ERROR ERROR not your turn");
			Engine.Type(7, "4");
			Engine.Type(9, "500");
			Engine.Type(10, "3");
			Call("SetSaveGame_network and update bestPoints local", "nearPlayerId 1 nearPlayerName:Guest nearPlayerFacebook: nearPlayerTotWins:1 nearPlayerRank:1 nearPlayerTotGames:1 bestPoints:500 nearPoints:500 nearPlayerTop:1");
			Call("GetSaveGame_local Points", "Level:4 points:500");
			// The expected date is today in the short "d" format of the current culture.
			Call("GetSaveGame_local Date", "Level:4 date:" + DateTime.Today.ToString("d"));
			Engine.Type(9, "20");
			// SetSaveGame_local stores 20 even though 500 was saved before, as the read-back that
			// follows shows.
			Engine.Click("SetSaveGame_local");
			Call("GetSaveGame_local Points", "Level:4 points:20");
			Assert.False(Play.Logged("EXCEPTION"));
		}
	}

	[Fact]
	public void TestNetwork2ShowsThePlayerAndUpdatesTheLocalSave()
	{
		using (Play.Server())
		{
			string prefs = Play.NewPrefs();
			Menu(prefs);
			OnScreen(" UserId:1", " UserName:Guest", " Total Wins:0", " Total Loses:0", " Total Games played:0", " You Rank:1");
			Engine.Click("Simgle Player");
			Engine.Type(1, "2");
			Engine.Type(3, "150");
			Engine.Type(5, "3");
			Engine.Click("UPDATE");
			Engine.Type(3, "");
			Engine.Type(5, "");
			Engine.Type(6, "won");
			Engine.Click("UPDATE");
			Menu(prefs);
			Engine.Click("Simgle Player");
			// The second UPDATE leaves fields 3 and 5 empty and still keeps 150 points and 3
			// stars, so empty fields do not overwrite. The date stays default(DateTime), and
			// untouched level 1 reads all zeros.
			Assert.True(Shows("Level 2  date:" + default(DateTime) + " points:150 time:0 stars:3 result:won"));
			OnScreen("Level 1  date:" + default(DateTime) + " points:0 time:0 stars:0 result:");
		}
	}

	[Fact]
	public void TestNetwork2PlayersChallengeAnswerAndTakeTurns()
	{
		using (Play.Server())
		{
			string p1 = Play.NewPrefs(), p2 = Play.NewPrefs();
			// p2 loads first and so is player 1, the one p1's random game then finds.
			Menu(p2);
			Menu(p1);
			Engine.Click("MultiPlayer");
			Engine.Click("New Random Game");
			Assert.True(Shows("Other Player: Guest(1) rank:1"));
			Engine.Type(1, "3");
			Engine.Type(2, "100");
			Engine.Click("SET CHALLENGE");
			Assert.True(Shows("A new Challenge has been send to Guest"));
			Assert.False(Play.Logged("GUI Error"));

			Menu(p2);
			Engine.Click("MultiPlayer");
			Assert.True(Shows("[PLAY] 1 Guest(1) wins:0 Loses:0"));
			OnScreen("Level 3 State:1||| turn:2 otherNum:1 playerNum:2");
			Engine.Click("PLAY");
			Assert.True(Shows("Play the challenge send by Guest"));
			Engine.Type(1, "150");
			// p2 answers level 3 with 150 against p1's 100 and wins. It then sends level 2 with 80
			// back, so the turn passes to p1.
			Engine.Click("SET1");
			Assert.True(Shows("Send a new challenge to Guest"));
			OnScreen("Guest(1) wins:1 Loses:0", "Other Player: Guest(2) rank:2");
			Engine.Type(1, "2");
			Engine.Type(2, "80");
			Engine.Click("SET2");
			Assert.True(Shows("WAIT 1 Guest(1) wins:1 Loses:0"));
			OnScreen("Level 2 State:1||| turn:1 otherNum:1 playerNum:2");
			Engine.Click("Menu");
			Assert.True(Shows(" Total Wins:1"));
			OnScreen(" Total Loses:0", " Total Games played:1", " You Rank:1");

			Menu(p1);
			OnScreen(" Total Wins:0", " Total Loses:1", " Total Games played:1", " You Rank:2");
			Engine.Click("MultiPlayer");
			Assert.True(Shows("[PLAY] 1 Guest(1) wins:0 Loses:1"));
			OnScreen("Level 2 State:1||| turn:1 otherNum:2 playerNum:1");
			Engine.Click("PLAY");
			Assert.True(Shows("Play the challenge send by Guest"));
			// p1 answers with 300 against 80 and wins, leaving each side with one win and one
			// loss.
			Engine.Type(1, "300");
			Engine.Click("SET1");
			Assert.True(Shows("Guest(1) wins:1 Loses:1"));
			Assert.False(Play.Logged("EXCEPTION"));
		}
	}

	[Fact]
	public void TestNetwork2SeekWithNoOtherPlayerReturnsToTheList()
	{
		using (Play.Server())
		{
			Menu(Play.NewPrefs());
			Engine.Click("MultiPlayer");
			Assert.True(Shows("Games: 0"));
			Engine.Click("New Random Game");
			// With nobody else on the server, the seek fails with id 0 and the list stays at 0
			// games.
			Assert.True(Engine.RunUntil(() => Play.Logged("OnNewRandomPlayerSeeked succesFalse 0"), 5));
			Assert.True(Shows("Games: 0"));
		}
	}

	[Fact]
	public void TestNetwork2AsksForAnUpdateFromAServerOfAnotherVersion()
	{
		// A server started with version "2" makes the scene ask for an update and never show the
		// player.
		using (Play.Server("2"))
		{
			Play.Scene("TestNetwork2");
			Assert.True(Shows("You need an update to play online"));
			Assert.DoesNotContain("UserId:", Engine.Screen());
		}
	}

	[Fact]
	public void GameServerHandsCallErrorsToTheirCallers()
	{
		using (Play.Server())
		{
			Play.Scene("TestNetwork1");
			Engine.Step();
			NetController net = NetController.GetInstance();
			GameServer gameServer = new GameServer();
			string error = null;
			bool? loaded = null, seeked = null;
			Action<bool> onLoaded = ok => loaded = ok;
			Action<bool, int> onSeeked = (ok, id) => seeked = ok;
			// The handlers are removed in finally so these lambdas do not outlive the test.
			GameServer.Event_GAMES_LOADED += onLoaded;
			GameServer.Event_NEW_RANDOM_PLAYER_SEEKED += onSeeked;
			try
			{
				net.CallToServer(new ArrayList { "LoadMe" }, null, r => error = r.error);
				// Before Init, the error reaches the callback before CallToServer returns, since
				// it is checked with no waiting. LoadGames then reports false at once and clears
				// isGamesLoading.
				Assert.Equal("CALL ERROR 1001", error);
				gameServer.LoadGames();
				Assert.False(loaded);
				Assert.False(gameServer.isGamesLoading);

				gameServer.Init(false, null);
				Assert.True(Engine.RunUntil(() => gameServer.isInit, 5));
				net.CallToServer(new ArrayList { "GetRandPlayer" }, null, r => error = r.error);
				Assert.True(Engine.RunUntil(() => error == "ERROR no player", 5), error);
				// A 120-character parameter makes the call fail with a "CALL ERROR" code, again
				// before it returns.
				net.CallToServer(new ArrayList { "NewGame", 1, 3, new string('5', 120) }, null, r => error = r.error);
				Assert.StartsWith("CALL ERROR ", error);
				// With no other player, GetRandomPlayer raises the seek event with false and
				// clears isSeekingaRandomPlayer.
				gameServer.GetRandomPlayer();
				Assert.True(Engine.RunUntil(() => seeked != null, 5));
				Assert.False(seeked);
				Assert.False(gameServer.isSeekingaRandomPlayer);
			}
			finally
			{
				GameServer.Event_GAMES_LOADED -= onLoaded;
				GameServer.Event_NEW_RANDOM_PLAYER_SEEKED -= onSeeked;
			}
		}
	}

	static string Text(string label) { return GameObject.Find(label).GetComponent<UILabel>().text; }

	// The Menu with that PlayerPrefs file, on the challenge screen of that level once its beat list came.
	static LevelData OpenLevel(string prefs, int level)
	{
		Play.Scene("Menu", prefs);
		Engine.Run(1f);
		Engine.Send("PlayButton", "OnClick", null);
		Engine.Send("Level_" + level, "OnPlayLevel", null);
		LevelData data = GameManager.getInstance().gameData.levelData;
		Assert.True(Engine.RunUntil(() => data.isLoaded, 5));
		// One more step after the data has loaded lets the challenge screen draw it.
		Engine.Step();
		return data;
	}

	// What the level scene does at the end of a game, away from the challenge screen; then back to it.
	static void Score(LevelData level, int score)
	{
		// The challenge screen is left first so the score is saved away from it. Reopening the
		// level then redraws it from the new data.
		Engine.Send("LevelBackButton", "OnClick", null);
		level.currentScore = score;
		level.Save();
		Assert.True(Engine.RunUntil(() => !level.isLoading, 5));
		Engine.Send("Level_" + level.num, "OnPlayLevel", null);
	}

	[Fact]
	public void MenuTitleShowsTheNicknameOnceTheServerAnswers()
	{
		using (Play.Server())
		{
			Play.Scene("Menu");
			Engine.Step();
			Assert.Equal(LanguageData.Get("Connecting"), Text("ApodoLabel"));
			Assert.True(Engine.RunUntil(() => Text("ApodoLabel") == "Guest_1", 5));
		}
	}

	[Fact]
	public void LevelChallengeShowsTheCountdownThePlayerToBeatAndTheServersBest()
	{
		using (Play.Server())
		{
			// One new device scores 120 on level 2 as Guest_1. A second new device opening level 2
			// sees Guest_1 as the one to beat, at top 1 with 120.
			Score(OpenLevel(Play.NewPrefs(), 2), 120);
			LevelData level = OpenLevel(Play.NewPrefs(), 2);
			Assert.Equal(LanguageData.Get("Beat") + " Guest_1", Text("BeatNameLabel"));
			Assert.Equal("#" + LanguageData.Get("Top") + " 1", Text("BeatTopLabel"));
			Assert.Equal(LanguageData.Get("score") + " 120", Text("BeatScoreLabel"));
			TimeSpan left = TimeSpan.Parse(Text("TimeLabel"));
			// TimeLabel counts down to one second before tomorrow's midnight, within 3 s. After a
			// 2 s run it must have dropped by 1 to 3 s.
			Assert.InRange((DateTime.Today.AddDays(1).AddSeconds(-1) - DateTime.Now - left).TotalSeconds, -3, 3);
			Engine.Run(2f);
			Assert.InRange((left - TimeSpan.Parse(Text("TimeLabel"))).TotalSeconds, 1, 3);
			Assert.Equal(1f, GameObject.Find("TimeLabel").GetComponent<UILabel>().alpha);

			// A score of 200 beats 120, so this player is on top, with top 1 and 200 as the best,
			// and the beat label hides.
			Score(level, 200);
			Assert.Equal(LanguageData.Get("YouAreOnTop") + " 1", Text("TopLabel"));
			Assert.Equal(LanguageData.Get("score") + " 200", Text("ScoreLabel"));
			Assert.Equal(LanguageData.Get("BestTop") + " 1", Text("BestTopLabel"));
			Assert.Equal(LanguageData.Get("score") + " 200", Text("BestScoreLabel"));
			Assert.Equal(0f, GameObject.Find("BeatNameLabel").GetComponent<UILabel>().alpha);
		}
	}
}
