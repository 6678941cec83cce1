/*
 * Loading screen view whose only job is to show the localized loading text; it needs no setup at
 * start.
 */
using UnityEngine;

public class Menu_Loading : NGUI_ControllerView {

	public UILabel loadingLabel;

	// ********************************************************************
	// ---------------------- VIEWS EVENT HANDLES -------------------------
	// ********************************************************************
	protected override void StartControllerView () {
	}

	protected override void UpdateView () {
		loadingLabel.text = LanguageData.Get("LOADING");
	}
}
