/*
 * Level list screen: at start it creates one LevelItem row for each level from 1 to
 * SaveGame.TOT_LEVELS, binds each to that level's LevelData with this menu as manager, and
 * forwards a chosen level to MenuManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class Menu_Play : NGUI_ControllerView {

	public UILabel playTitleLabel;
	public UILabel playSubtitleLabel;
	public UIScrollView scroolView;
	public Transform grid;
	public Transform levelItem;
	public float cellHeight = 150f;

	private MenuManager _menuManager;
	private List<LevelItem> _levelItems;
	
	// ********************************************************************
	// ---------------------- VIEWS EVENT HANDLES -------------------------
	// ********************************************************************
	protected override void StartControllerView () {
		_menuManager = (MenuManager)_manager;
		CreateLevelItems ();
	}

	protected override void UpdateView () {
		playTitleLabel.text = LanguageData.Get ("Play");
		playSubtitleLabel.text = LanguageData.Get ("playSubtitle");
	}

	private void CreateLevelItems () {
		float newPosY = 0f;
		_levelItems = new List<LevelItem> ();
		for (int i = 1; i <= SaveGame.TOT_LEVELS; i++) {
			// Rows are stacked downward by cellHeight: with 150, level 1 sits at y 0, level 2 at
			// -150 and level 3 at -300.
			Vector3 pos = new Vector3 (0f, newPosY, 0f);
			Transform newLevelItem = Instantiate (levelItem, pos, Quaternion.identity) as Transform;
			LevelData level = GameManager.getInstance ().gameData.GetLevelData (i);
			newLevelItem.name = "Level_" + level.num;
			newLevelItem.parent = grid;
			newLevelItem.localPosition = pos;
			newLevelItem.localScale = Vector3.one;

			// Inicializacion control
			LevelItem controller = newLevelItem.GetComponent<LevelItem> ();
			// Each row gets the shared scroll view, so dragging a row scrolls the list, and it
			// also gets this menu's panel.
			controller.SetScroolView (scroolView);
			controller.panel = panel;
			_levelItems.Add (controller);
			// Passing this as manager is what lets LevelItem cast its manager to Menu_Play.
			MVC.Init (controller, level, this, 0.5f);

			// Incremento posicion
			newPosY -= cellHeight;
		}
	}
	// ********************************************************************
	// --------------------- EVENT TO CONTROLLER --------------------------
	// ********************************************************************
	public void PlayLevel (int levelNum) {
		_menuManager.GoPlayLevel (levelNum);
	}


}
