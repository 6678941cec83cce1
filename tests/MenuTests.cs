/*
 * Runs the Menu scene under an en-US UI culture. It checks which NGUI menu is faded in, the text
 * on its labels and level rows, and that options survive reloading with the same prefs file. Saved
 * writes level scores into a prefs file before the scene loads. Press and Tap send the NGUI
 * messages, then run a second so fades finish before AssertShown checks alpha. xUnit builds a new
 * instance for each test, so the constructor and Dispose set the culture and restore it around
 * every test.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

// A new user on an English system; each test starts the Menu scene with PlayerPrefs of its own.
public class MenuTests : IDisposable
{
	/// <summary>
	/// Field initializers run before the constructor body, so this captures the culture the run had
	/// before en-US replaces it.
	/// </summary>
	readonly CultureInfo _culture = CultureInfo.CurrentUICulture;

	public MenuTests() { CultureInfo.CurrentUICulture = new CultureInfo("en-US"); }

	public void Dispose() { CultureInfo.CurrentUICulture = _culture; }

	static MenuManager Menus { get { return GameObject.Find("MenuManager").GetComponent<MenuManager>(); } }

	static LevelItem Row(int num) { return GameObject.Find("Level_" + num).GetComponent<LevelItem>(); }

	// Presses an NGUI button or toggle and lets the screens fade.
	static void Press(string name)
	{
		Engine.Send(name, "OnClick", null);
		// A full second lets menu fades finish; AssertShown expects alpha to be exactly 0 or 1.
		Engine.Run(1f);
	}

	static void Tap(string row)
	{
		Engine.Send(row, "OnPlayLevel", null);
		Engine.Run(1f);
	}

	// The one menu on screen, faded in, the others faded out.
	static void AssertShown(NGUI_ControllerView menu)
	{
		MenuManager m = Menus;
		// Each of the five menus must be visible only when it is the given one, with panel alpha
		// exactly 1 or 0. A fade still in progress fails here.
		foreach (NGUI_ControllerView v in new NGUI_ControllerView[] { m.menuLoading, m.menuStart, m.menuPlay, m.menuLevelPlay, m.menuOptions })
		{
			Assert.Equal(v == menu, v.isVisible);
			Assert.Equal(v == menu ? 1f : 0f, v.panel.alpha);
		}
	}

	static string Saved(string prefs, params int[] levelScoreStars)
	{
		// The variable is set before the SaveGame is made, and the same path is returned for
		// Play.Scene to load.
		Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", prefs);
		SaveGame save = new SaveGame();
		save.LoadLocal(null, true, true, true, true, true, true);
		// Arguments come in threes: level, score, stars. For example, 1, 60, 1 gives level 1 a
		// score of 60 and one star. The count must be a multiple of three.
		for (int i = 0; i < levelScoreStars.Length; i += 3)
		{
			save.SetPoints(levelScoreStars[i], levelScoreStars[i + 1]);
			save.SetStars(levelScoreStars[i], levelScoreStars[i + 2]);
		}
		return prefs;
	}

	[Fact]
	public void TitleShowsItsLabelsAndConnectingUntilTheServerAnswers()
	{
		using (Play.Server())
		{
			Play.Scene("Menu");
			Engine.Step();
			Menu_Start start = Menus.menuStart;
			Assert.Equal("Daily Challenge", start.gameTitleLabel.text);
			Assert.Equal("Play", start.playLabel.text);
			Assert.Equal("Options", start.optionsLabel.text);
			Assert.Equal("Connecting...", start.apodoLabel.text);
			Assert.Equal("Facebook", start.facebookLabel.text);
			Engine.Run(0.5f);
			AssertShown(start);
		}
	}

	[Fact]
	public void PlayListsTheFiveLevelsWithTheirSavedScoresAndStars()
	{
		using (Play.Server())
		{
			// Levels 1–3 are saved with 0, 2 and 3 stars, which show as icoGray, icoRed and
			// icoGreen. Unsaved levels 4 and 5 show an empty score. Rows sit 150 apart, so row 3
			// is at y −300, and only "Coming soon" is grey.
			Play.Scene("Menu", Saved(Play.NewPrefs(), 1, 40, 0, 2, 120, 2, 3, 160, 3));
			Engine.Run(0.5f);
			Press("PlayButton");
			AssertShown(Menus.menuPlay);
			Assert.Equal("Choose a level", Menus.menuPlay.playSubtitleLabel.text);
			string[] titles = { "Easy", "Normal", "Hard", "Expert", "Coming soon" };
			string[] scores = { "Score 40", "Score 120", "Score 160", "", "" };
			string[] stars = { "stars0", "stars2", "stars3", "stars0", "stars0" };
			string[] icons = { "icoGray", "icoRed", "icoGreen", "icoGray", "icoGray" };
			for (int n = 1; n <= 5; n++)
			{
				LevelItem row = Row(n);
				Assert.Equal(titles[n - 1], row.label_title.text);
				Assert.Equal(scores[n - 1], row.label_score.text);
				Assert.Equal(stars[n - 1], row.starsSprite.sprite2D.name);
				Assert.Equal(icons[n - 1], row.icoSprite.sprite2D.name);
				Assert.Equal(n.ToString(), row.label_levelNum.text);
				Assert.Equal(n == 5, row.label_title.color == Color.grey);
				Assert.Equal(-150f * (n - 1), row.transform.localPosition.y);
			}
		}
	}

	[Fact]
	public void ALevelRowShowsItsDailyChallengeWithTheBestScoreWhenThereIsOne()
	{
		using (Play.Server())
		{
			Play.Scene("Menu", Saved(Play.NewPrefs(), 1, 60, 1));
			GameManager game = GameManager.getInstance();
			// Waits for server Init before saving level 2's score so the save reaches the server.
			// It then waits until level2 stops loading, so its best position has come back before
			// the screen opens.
			Assert.True(Engine.RunUntil(() => game.gameServer != null && game.gameServer.isInit, 10f));
			LevelData level2 = game.gameData.GetLevelData(2);
			level2.currentScore = 120;
			level2.Save();
			Assert.True(Engine.RunUntil(() => !level2.isLoading, 10f));

			Press("PlayButton");
			Tap("Level_1");
			Menu_LevelPlay screen = Menus.menuLevelPlay;
			AssertShown(screen);
			Assert.Equal("1 Easy", screen.gameTitleLabel.text);
			Assert.Equal("Score 60", screen.scoreLabel.text);
			Assert.Equal("stars1", screen.starsSprite.sprite2D.name);
			// Level 1 has only a local score and no server best, so the best labels stay at alpha
			// 0 while the time shows.
			Assert.Equal(0f, screen.bestScoreLabel.alpha);
			Assert.Equal(0f, screen.bestStarsSprite.alpha);
			Assert.Equal(1f, screen.timeLabel.alpha);
			Assert.Equal(0f, screen.loadingSprite.alpha);

			Press("LevelBackButton");
			Tap("Level_2");
			AssertShown(screen);
			Assert.Equal("2 Normal", screen.gameTitleLabel.text);
			Assert.Equal("Score 120", screen.scoreLabel.text);
			Assert.Equal("stars2", screen.starsSprite.sprite2D.name);
			Assert.Equal("Your best position 1", screen.bestTopLabel.text);
			Assert.Equal("Score 120", screen.bestScoreLabel.text);
			Assert.Equal("stars2", screen.bestStarsSprite.sprite2D.name);
			Assert.Equal(1f, screen.bestScoreLabel.alpha);
			Assert.Equal(1f, screen.bestStarsSprite.alpha);
		}
	}

	[Fact]
	public void AQuickSwitchOfLevelsShowsTheRivalOfTheLevelOnScreen()
	{
		using (Play.Server())
		{
			// GAME_DEVICE_ID "rival" makes this first scene a different player, who saves 60 on
			// level 1 and 140 on level 2. The finally clears it, so the later scene runs as a new
			// device.
			Environment.SetEnvironmentVariable("GAME_DEVICE_ID", "rival");
			try
			{
				Play.Scene("Menu");
				GameManager game = GameManager.getInstance();
				Assert.True(Engine.RunUntil(() => game.gameServer != null && game.gameServer.isInit, 10f));
				for (int n = 1; n <= 2; n++)
				{
					LevelData level = game.gameData.GetLevelData(n);
					level.currentScore = 60 + 80 * (n - 1);
					level.Save();
					Assert.True(Engine.RunUntil(() => !level.isLoading, 10f));
				}
			}
			finally { Environment.SetEnvironmentVariable("GAME_DEVICE_ID", null); }

			Play.Scene("Menu", Saved(Play.NewPrefs(), 1, 50, 1, 2, 130, 2));
			Engine.Run(1f);
			Press("PlayButton");
			// Level 2 is opened and left after 0.2 s, before its reply can arrive, and then level
			// 1 is opened. The beat label must show level 1's rival score of 60, not level 2's
			// 140.
			Engine.Send("Level_2", "OnPlayLevel", null);
			Engine.Run(0.2f);
			Engine.Send("LevelBackButton", "OnClick", null);
			Engine.Send("Level_1", "OnPlayLevel", null);
			Engine.Run(2f);
			Menu_LevelPlay screen = Menus.menuLevelPlay;
			Assert.Equal("1 Easy", screen.gameTitleLabel.text);
			Assert.Equal("Score 60", screen.beatScoreLabel.text);
			Assert.Equal(1f, screen.beatScoreLabel.alpha);
		}
	}

	[Fact]
	public void LevelFiveOpensTheComingSoonAlertThatEachButtonCloses()
	{
		using (Play.Server())
		{
			Play.Scene("Menu");
			Engine.Run(0.5f);
			Press("PlayButton");
			WindowAlert alert = GameManager.getInstance().cWindowAlert;
			Assert.False(alert.isVisible);
			Tap("Level_5");
			Assert.True(alert.isVisible);
			Assert.Equal(1f, alert.panel.alpha);
			Assert.Equal("Coming soon", alert.titleLabel.text);
			Assert.Equal("This level is on its way. Rate the game while you wait!", alert.textLabel.text);
			Assert.Equal("Rate", alert.okLabel.text);
			Assert.Equal("Later", alert.cancelLabel.text);
			AssertShown(Menus.menuPlay);

			Press("AlertCancel");
			Assert.False(alert.isVisible);
			Assert.Equal(0f, alert.panel.alpha);

			Tap("Level_5");
			// DEBUG is on only around the OK press, and the finally resets it so it cannot carry
			// into later tests.
			GameManager.DEBUG = true;
			try { Press("AlertOk"); }
			finally { GameManager.DEBUG = false; }
			Assert.False(alert.isVisible);
			Assert.True(Play.Logged("RAte app"));
			AssertShown(Menus.menuPlay);
		}
	}

	[Fact]
	public void PlayNowShowsTheLoadingScreenAndLoadsTheLevelScene()
	{
		using (Play.Server())
		{
			Play.Scene("Menu");
			Engine.Run(0.5f);
			Press("PlayButton");
			Tap("Level_3");
			// Choosing a level loads nothing. Only PlayNow logs the Game load, and by then the
			// chosen level 3's data must be the very instance in gameData.levelData.
			Assert.False(Play.Logged("Application.LoadLevel"));
			Press("PlayNowButton");
			AssertShown(Menus.menuLoading);
			Assert.Equal("Loading...", Menus.menuLoading.loadingLabel.text);
			Assert.True(Play.Logged("Application.LoadLevel Game"));
			Assert.Same(GameManager.getInstance().gameData.GetLevelData(3), GameManager.getInstance().gameData.levelData);
		}
	}

	[Fact]
	public void OptionsAreKeptAfterARestartAndANewLanguageRelabelsTheMenus()
	{
		string prefs = Play.NewPrefs();
		using (Play.Server())
		{
			Play.Scene("Menu", prefs);
			Engine.Run(0.5f);
			Press("OptionsButton");
			Menu_Options options = Menus.menuOptions;
			AssertShown(options);
			Assert.True(options.soundToggle.value);
			Assert.True(options.vibrationToggle.value);
			// The language toggles form group 1, and English is the active one under the en-US
			// culture.
			Assert.Equal(options.language_en, UIToggle.GetActiveToggle(1));
			Press("SoundToggle");
			Press("VibrationToggle");
			Press("Language_sp");
			Assert.Equal("Opciones", options.optionsTitleLabel.text);
			Assert.Equal("Sonido", options.soundLabel.text);
			AssertOneLanguage(options, options.language_sp);
			Press("OptionsBackButton");
			Assert.Equal("Desafío diario", Menus.menuStart.gameTitleLabel.text);
			Assert.Equal("Jugar", Menus.menuStart.playLabel.text);
			Press("PlayButton");
			Assert.Equal("Fácil", Row(1).label_title.text);
			Assert.Equal("Próximamente", Row(5).label_title.text);

			// Reloading with the same prefs file checks that sound off, vibration off and Spanish
			// were all kept.
			Play.Scene("Menu", prefs);
			Engine.Run(0.5f);
			Assert.Equal("Opciones", Menus.menuStart.optionsLabel.text);
			Press("OptionsButton");
			options = Menus.menuOptions;
			Assert.False(options.soundToggle.value);
			Assert.False(options.vibrationToggle.value);
			AssertOneLanguage(options, options.language_sp);
			Press("Language_it");
			AssertOneLanguage(options, options.language_it);
			// Choosing Italian stores "Italian" as gameData.location. Pressing SoundToggle again
			// turns the sound back on.
			Assert.Equal("Italian", GameManager.getInstance().gameData.location);
			Press("SoundToggle");
			Assert.True(GameManager.getInstance().gameData.sound);
		}
	}

	static void AssertOneLanguage(Menu_Options o, UIToggle on)
	{
		// Exactly one of the six language toggles may be on.
		foreach (UIToggle t in new[] { o.language_sp, o.language_en, o.language_usa, o.language_gb, o.language_fr, o.language_it })
		{
			Assert.Equal(t == on, t.value);
		}
	}

	// The first language is the system's, English where the game has no file for it; "Usa" reads the English file.
	[Fact]
	public void TheFirstLanguageIsTheSystemsOrEnglish()
	{
		// Under de-DE the game has a German file, so German is chosen. Under ja-JP it falls back
		// to English. The test changes the culture again, and Dispose restores it afterwards.
		CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
		Play.Scene("Menu");
		Assert.Equal("German", GameManager.getInstance().gameData.location);
		Assert.Equal("Optionen", LanguageData.Get("options"));

		CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
		Play.Scene("Menu");
		Assert.Equal("English", GameManager.getInstance().gameData.location);
		GameManager.getInstance().gameData.location = "Usa";
		Assert.Equal("Options", LanguageData.Get("options"));
	}
}
