/*
 * Builds the title scene in code. Small local helpers create each object as a named child and wire
 * NGUI parts: panels for the views, labelled buttons whose onClick calls a handler, and grouped
 * toggles. NetController and GameManager come first, then a LevelItem template registered as a
 * prefab, then MenuManager with its five menus, each filled with its labels and sprites and stored
 * in the manager's field. The four star sprites are shared by the row template and the level
 * screen.
 */
using UnityEngine;

public static partial class Scenes
{
	// Menu: the game's title scene. NetController, GameManager (FacebookController, WindowAlert), MenuManager with its five
	// NGUI menus, and the LevelItem prefab whose rows Menu_Play makes. Buttons: `send NAME OnClick`; rows: `send Level_N OnPlayLevel`.
	public static void Menu()
	{
		// Each label is a new child object with one UILabel, named so it can be found on screen.
		UILabel Label(string name, GameObject parent) { return Make<UILabel>(name, parent); }
		UI2DSprite Sprite2D(string name, GameObject parent) { return Make<UI2DSprite>(name, parent); }
		// The constraint gives access to the panel field, and each menu gets its own UIPanel on
		// its own object.
		T Panel<T>(string name, GameObject parent) where T : NGUI_ControllerView
		{
			T view = Make<T>(name, parent);
			view.panel = view.gameObject.AddComponent<UIPanel>();
			return view;
		}
		// Makes the button, adds the handler to its onClick list and, when labelled, adds a child
		// label named name + "Label", which it returns; unlabelled buttons return null.
		UILabel Button(string name, GameObject parent, EventDelegate.Callback onClick, bool labelled = true)
		{
			UIButton button = Make<UIButton>(name, parent);
			EventDelegate.Add(button.onClick, onClick);
			return labelled ? Label(name + "Label", button.gameObject) : null;
		}
		// In NGUI's UIToggle, group 0 means no group, while toggles that share a nonzero group
		// turn each other off.
		UIToggle Toggle(string name, GameObject parent, int group)
		{
			UIToggle toggle = Make<UIToggle>(name, parent);
			toggle.group = group;
			return toggle;
		}
		// These four sprite objects are shared, so the level rows and the level screen show the
		// same images.
		Sprite[] stars = { new Sprite("stars0"), new Sprite("stars1"), new Sprite("stars2"), new Sprite("stars3") };

		// GameManager's Start builds a GameServer that needs this NetController's Awake to have
		// run.
		Make<NetController>("NetController");

		GameManager game = Make<GameManager>("GameManager");
		// GameManager's Start calls Init on this controller, so it must be set here.
		game.facebookController = Make<FacebookController>("FacebookController", game.gameObject);
		game.facebookController.userTextureDefault = new Texture2D(1, 1) { name = "userDefault" };
		WindowAlert alert = Panel<WindowAlert>("WindowAlert", game.gameObject);
		// The alert starts hidden and appears only through its show call.
		alert.visibleOnAwake = false;
		alert.titleLabel = Label("AlertTitle", alert.gameObject);
		alert.textLabel = Label("AlertText", alert.gameObject);
		alert.okLabel = Button("AlertOk", alert.gameObject, alert.OnOk);
		alert.cancelLabel = Button("AlertCancel", alert.gameObject, alert.OnCancel);
		// GameManager's Start passes this window to MVC.Init.
		game.cWindowAlert = alert;

		// This template row is built once, then registered as a prefab; Menu_Play makes the real
		// rows from the Transform in levelItem.
		LevelItem item = Make<LevelItem>("LevelItem");
		item.uiDragScrollView = item.gameObject.AddComponent<UIDragScrollView>();
		item.icoSprite = Sprite2D("Ico", item.gameObject);
		item.starsSprite = Sprite2D("Stars", item.gameObject);
		item.s_icoGray = new Sprite("icoGray");
		item.s_icoGreen = new Sprite("icoGreen");
		item.s_icoRed = new Sprite("icoRed");
		item.s_stars0 = stars[0];
		item.s_stars1 = stars[1];
		item.s_stars2 = stars[2];
		item.s_stars3 = stars[3];
		item.label_title = Label("Title", item.gameObject);
		item.label_score = Label("Score", item.gameObject);
		item.label_levelNum = Label("Num", item.gameObject);
		Engine.Prefab(item.gameObject);

		// Made after GameManager, because MenuManager's Start reads gameData from GameManager's
		// instance.
		MenuManager manager = Make<MenuManager>("MenuManager");

		Menu_Loading loading = Panel<Menu_Loading>("Menu_Loading", manager.gameObject);
		loading.loadingLabel = Label("LoadingLabel", loading.gameObject);
		manager.menuLoading = loading;

		Menu_Start start = Panel<Menu_Start>("Menu_Start", manager.gameObject);
		start.gameTitleLabel = Label("StartTitle", start.gameObject);
		start.apodoLabel = Label("ApodoLabel", start.gameObject);
		start.appodoBtn = Make<UIButton>("ApodoButton", start.gameObject);
		// Play, Options and Facebook call the manager's handlers: the level list, the options
		// menu, and login or invite.
		start.playLabel = Button("PlayButton", start.gameObject, manager.OnPlay);
		start.optionsLabel = Button("OptionsButton", start.gameObject, manager.OnOptions);
		start.facebookLabel = Button("FacebookButton", start.gameObject, manager.OnFacebook);
		manager.menuStart = start;

		Menu_Play play = Panel<Menu_Play>("Menu_Play", manager.gameObject);
		play.playTitleLabel = Label("PlayTitle", play.gameObject);
		play.playSubtitleLabel = Label("PlaySubtitle", play.gameObject);
		play.scroolView = Make<UIScrollView>("ScrollView", play.gameObject);
		// The grid is a plain object under the scroll view; only its Transform is kept, as the
		// parent for the rows.
		play.grid = Make("Grid", play.scroolView.gameObject).transform;
		play.levelItem = item.transform;
		// The back button has no label, so its return value is dropped.
		Button("PlayBackButton", play.gameObject, manager.OnBack, false);
		manager.menuPlay = play;

		Menu_LevelPlay level = Panel<Menu_LevelPlay>("Menu_LevelPlay", manager.gameObject);
		level.spriteStars0 = stars[0];
		level.spriteStars1 = stars[1];
		level.spriteStars2 = stars[2];
		level.spriteStars3 = stars[3];
		level.gameTitleLabel = Label("LevelTitle", level.gameObject);
		level.levelDetailsLabel = Label("LevelDetails", level.gameObject);
		level.topLabel = Label("TopLabel", level.gameObject);
		level.scoreLabel = Label("ScoreLabel", level.gameObject);
		level.starsSprite = Sprite2D("StarsSprite", level.gameObject);
		level.bestTopLabel = Label("BestTopLabel", level.gameObject);
		level.bestScoreLabel = Label("BestScoreLabel", level.gameObject);
		level.bestStarsSprite = Sprite2D("BestStarsSprite", level.gameObject);
		level.beatNameLabel = Label("BeatNameLabel", level.gameObject);
		level.beatTopLabel = Label("BeatTopLabel", level.gameObject);
		level.beatScoreLabel = Label("BeatScoreLabel", level.gameObject);
		level.photoGuestSprite = Sprite2D("PhotoGuestSprite", level.gameObject);
		level.timeTitleLabel = Label("TimeTitleLabel", level.gameObject);
		level.timeLabel = Label("TimeLabel", level.gameObject);
		level.loadingSprite = Sprite2D("LoadingSprite", level.gameObject);
		// Play Now calls the level screen's own handler, not the manager's.
		level.btnPlayNowLabel = Button("PlayNowButton", level.gameObject, level.OnPlayLevel);
		// Back on the level screen returns to the level list through OnPlay, not to the start
		// menu.
		Button("LevelBackButton", level.gameObject, manager.OnPlay, false);
		manager.menuLevelPlay = level;

		Menu_Options options = Panel<Menu_Options>("Menu_Options", manager.gameObject);
		options.optionsTitleLabel = Label("OptionsTitle", options.gameObject);
		options.optionsSubtitleLabel = Label("OptionsSubtitle", options.gameObject);
		options.soundLabel = Label("SoundLabel", options.gameObject);
		options.vibrationLabel = Label("VibrationLabel", options.gameObject);
		options.languageLabel = Label("LanguageLabel", options.gameObject);
		// Sound and vibration are in group 0, so each switches on and off alone.
		options.soundToggle = Toggle("SoundToggle", options.gameObject, 0);
		options.vibrationToggle = Toggle("VibrationToggle", options.gameObject, 0);
		// The six language toggles share group 1, so turning one on turns the others off.
		options.language_sp = Toggle("Language_sp", options.gameObject, 1);
		options.language_en = Toggle("Language_en", options.gameObject, 1);
		options.language_usa = Toggle("Language_usa", options.gameObject, 1);
		options.language_gb = Toggle("Language_gb", options.gameObject, 1);
		options.language_fr = Toggle("Language_fr", options.gameObject, 1);
		options.language_it = Toggle("Language_it", options.gameObject, 1);
		Button("OptionsBackButton", options.gameObject, manager.OnBack, false);
		manager.menuOptions = options;
	}
}
