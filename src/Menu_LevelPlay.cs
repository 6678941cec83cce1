/*
 * Detail screen for the selected level, showing the saved score and stars, the best result, the
 * next player to beat and a countdown to the end of the daily challenge. OnShow rebinds to
 * GameData's current LevelData, starts a load when none has happened or is running, and redraws;
 * later redraws come through the level's change event. While loading, the rival and timer fields
 * are hidden and a dimmed ticker shows; afterwards they fade in. Update rewrites the countdown
 * label each frame.
 */
using System;
using UnityEngine;

public class Menu_LevelPlay : NGUI_ControllerView {

	private const float ALPHADURATION = 0.5f;

	public Sprite spriteStars0;
	public Sprite spriteStars1;
	public Sprite spriteStars2;
	public Sprite spriteStars3;

	public UILabel timeLabel;
	public UILabel timeTitleLabel;

	public UILabel gameTitleLabel;
	public UILabel levelDetailsLabel;
	public UILabel topLabel;
	public UILabel scoreLabel;
	public UI2DSprite starsSprite;

	public UILabel bestTopLabel;
	public UILabel bestScoreLabel;
	public UI2DSprite bestStarsSprite;

	public UILabel beatNameLabel;
	public UILabel beatTopLabel;
	public UILabel beatScoreLabel;
	public UI2DSprite photoGuestSprite;

	public UILabel btnPlayNowLabel;
	public UI2DSprite loadingSprite;

	private MenuManager _menuManager;
	private LevelData _mLevel;
	private float _secondCounter;

	protected override void StartControllerView () {
		_menuManager = (MenuManager)_manager;
		// Initial binding only; OnShow replaces it each time the screen opens.
		_mLevel = GameManager.getInstance ().gameData.levelData;
	}
	// ********************************************************************
	// ---------------------- VIEWS EVENT HANDLES -------------------------
	// ********************************************************************
	private void Update () {
		// Reading timeToEndChallengue can trigger a reload, so this keeps such reads from
		// happening while the screen is hidden.
		if (enabled == false || isVisible == false) {
			return;
		}
		TimeSpan tiempoRestante = _mLevel.timeToEndChallengue;
		string formatoHora = string.Empty;

		// Each part is zero-padded to two digits, so 5 h 3 min 9 s shows as 05:03:09.
		if (tiempoRestante.Hours < 10) {
			formatoHora += "0" + tiempoRestante.Hours;
		} else {
			formatoHora += tiempoRestante.Hours;
		}

		if (tiempoRestante.Minutes < 10) {
			formatoHora += ":0" + tiempoRestante.Minutes;
		} else {
			formatoHora += ":" + tiempoRestante.Minutes;
		}

		if (tiempoRestante.Seconds < 10) {
			formatoHora += ":0" + tiempoRestante.Seconds;
		} else {
			formatoHora += ":" + tiempoRestante.Seconds;
		}
		timeLabel.text = formatoHora;
	}
	protected override void OnShow () {
		if (_mLevel != null) {
			// Detaches from the level shown before, so a level seen earlier no longer redraws this
			// screen.
			_mLevel.Event_Changed -= UpdateViewListener;
		}
		_mLevel = GameManager.getInstance ().gameData.levelData;
		if (_model != null) {
			_mLevel.Event_Changed += UpdateViewListener;
		}

		// Starts a load only when the level is neither loaded nor loading; LevelData.Load also
		// throttles by time.
		if (!_mLevel.isLoaded && !_mLevel.isLoading) {
			_mLevel.Load ();
		}
		UpdateView ();

		TweenAlpha.Begin (panel.gameObject, DURATION, 1f);
	}

	protected override void OnDestroy () {
		base.OnDestroy ();
		if (_mLevel != null) {
			_mLevel.Event_Changed -= UpdateViewListener;
		}
	}

	protected override void UpdateView () {
		// Numero nivel y titulo
		gameTitleLabel.text = _mLevel.num.ToString () + " " + LanguageData.Get ("levelName" + _mLevel.num.ToString ());
		// Detalles de juego
		levelDetailsLabel.text = LanguageData.Get ("gameDetails");
		// Top actual
		if (_mLevel.currentTop != 0) topLabel.text = LanguageData.Get ("YouAreOnTop") + " " + _mLevel.top;
		else topLabel.text = LanguageData.Get ("BestScore");

		// Puntuacion actual
		scoreLabel.text = LanguageData.Get ("score") + " " + _mLevel.score;
		// Estrellas puntuacion actual
		if (_mLevel.stars == 3) {
			starsSprite.sprite2D = spriteStars3;
		} else if (_mLevel.stars == 2) {
			starsSprite.sprite2D = spriteStars2;
		} else if (_mLevel.stars == 1) {
			starsSprite.sprite2D = spriteStars1;
		} else {
			starsSprite.sprite2D = spriteStars0;
		}

		// Mejor top
		if (_mLevel.bestScore != 0) {
			if (_mLevel.bestTop != 0) {
				// A best top of 0 shows the plain best-score caption instead of a rank.
				bestTopLabel.text = LanguageData.Get ("BestTop") + " " + _mLevel.bestTop;
			} else {
				bestTopLabel.text = LanguageData.Get ("BestScore");
			}
			// Mejor puntuacion
			bestScoreLabel.text = LanguageData.Get ("score") + " " + _mLevel.bestScore;
			// Estrellas mejor puntuacion actual
			if (_mLevel.bestStars == 3) {
				bestStarsSprite.sprite2D = spriteStars3;
			} else if (_mLevel.bestStars == 2) {
				bestStarsSprite.sprite2D = spriteStars2;
			} else if (_mLevel.bestStars == 1) {
				bestStarsSprite.sprite2D = spriteStars1;
			} else {
				bestStarsSprite.sprite2D = spriteStars0;
			}
			if (bestTopLabel.alpha == 0f) {
				TweenAlpha.Begin (bestTopLabel.gameObject, ALPHADURATION, 1f);
				TweenAlpha.Begin (bestScoreLabel.gameObject, ALPHADURATION, 1f);
				TweenAlpha.Begin (bestStarsSprite.gameObject, ALPHADURATION, 1f);
			}
		} else if (bestTopLabel.alpha == 1f) {
			bestTopLabel.alpha = 0f;
			bestScoreLabel.alpha = 0f;
			bestStarsSprite.alpha = 0f;
		}


		// Loading or end info level
		if (_mLevel.isLoading) {
			// Ticker loading
			TweenAlpha.Begin (loadingSprite.gameObject, ALPHADURATION, 0.2f);
			// Ocultamos info
			beatNameLabel.alpha = 0f;
			beatTopLabel.alpha = 0f;
			beatScoreLabel.alpha = 0f;
			photoGuestSprite.alpha = 0f;

			timeLabel.alpha = 0f;
			timeTitleLabel.alpha = 0f;
		} else {
			// Info a quien puedo batir
			BeatPlayer _beatPlayer = _mLevel.GetBeatPlayerScore ();
			if (_beatPlayer != null) {
				beatNameLabel.text = LanguageData.Get ("Beat") + " " + _beatPlayer.name;
				beatTopLabel.text = "#" + LanguageData.Get ("Top") + " " + _beatPlayer.top;
				beatScoreLabel.text = LanguageData.Get ("score") + " " + _beatPlayer.score;
				// Fades in only from fully transparent, so a redraw does not restart a fade
				// already done.
				if (beatNameLabel.alpha == 0f) {
					TweenAlpha.Begin (beatNameLabel.gameObject, ALPHADURATION, 1f);
					TweenAlpha.Begin (beatTopLabel.gameObject, ALPHADURATION, 1f);
					TweenAlpha.Begin (beatScoreLabel.gameObject, ALPHADURATION, 1f);
					TweenAlpha.Begin (photoGuestSprite.gameObject, ALPHADURATION, 1f);
				}

			} else if (beatNameLabel.alpha == 1f) {
				beatNameLabel.alpha = 0f;
				beatTopLabel.alpha = 0f;
				beatScoreLabel.alpha = 0f;
				photoGuestSprite.alpha = 0f;
			}
			// Fecha fin y contador de tiempo
			timeTitleLabel.text = LanguageData.Get ("challengeEndIn");
			// Ticker ok
			TweenAlpha.Begin (loadingSprite.gameObject, ALPHADURATION, 0f);
			// Mostramos info
			TweenAlpha.Begin (timeLabel.gameObject, ALPHADURATION, 1f);
			TweenAlpha.Begin (timeTitleLabel.gameObject, ALPHADURATION, 1f);
		}

		btnPlayNowLabel.text = LanguageData.Get ("PlayNow");
	}

	// ********************************************************************
	// --------------------- EVENT TO CONTROLLER --------------------------
	// ********************************************************************
	public void OnPlayLevel () {
		// Forwards to MenuManager without passing a level number.
		_menuManager.PlayLevel ();
	}


}
