/*
 * Draws one row of the level list from its LevelData model: an icon and star sprite chosen by
 * stars, the score, and a localized title and number, redrawn whenever the language changes.
 * Tapping the row passes the level number to the owning Menu_Play, except for level 5, which opens
 * a coming-soon alert instead.
 */
using UnityEngine;

public class LevelItem : NGUI_ControllerView {

    public UI2DSprite icoSprite;
    public UI2DSprite starsSprite;
    public Sprite s_icoGray;
    public Sprite s_icoGreen;
    public Sprite s_icoRed;
    public Sprite s_stars0;
    public Sprite s_stars1;
    public Sprite s_stars2;
    public Sprite s_stars3;
    public UILabel label_title;
    public UILabel label_score;
    public UILabel label_levelNum;
    public UIDragScrollView uiDragScrollView;

    private LevelData _mLevel;
    private Menu_Play _PlayController;

    protected override void StartControllerView () {
        if (GameManager.DEBUG) { Debug.Log ("LevelItem_Controller StartController "); }
        // Both casts rely on Menu_Play's MVC.Init passing that menu as manager and a LevelData as
        // model.
        _PlayController = (Menu_Play)_manager;
        _mLevel = (LevelData)_model;

        // Actualizacion idioma
        LanguageData.Event_Changed += UpdateView;

        UpdateView ();
    }

    protected override void OnDestroy () {
        base.OnDestroy ();
        LanguageData.Event_Changed -= UpdateView;
    }

    public void UpdateViewLevelItem () {
        UpdateView ();
    }

    protected override void UpdateView () {
        if (GameManager.DEBUG) { Debug.Log ("LevelItem_View UpdateView score:" + _mLevel.score); }

        // Iconos estrellas
        int stars = _mLevel.stars;
        // 0 stars shows gray, 1 or 2 shows red and 3 shows green; any other value leaves both
        // sprites as they were.
        switch (stars) {
            case 0:
                icoSprite.sprite2D = s_icoGray;
                starsSprite.sprite2D = s_stars0;
                break;
            case 1:
            case 2:
                icoSprite.sprite2D = s_icoRed;
                if (stars == 1) starsSprite.sprite2D = s_stars1;
                else starsSprite.sprite2D = s_stars2;
                break;
            case 3:
                icoSprite.sprite2D = s_icoGreen;
                starsSprite.sprite2D = s_stars3;
                break;
        }

        // Level 5 gets a grey title, in line with the coming-soon alert in OnPlayLevel.
        if (_mLevel.num == 5) {
            label_title.color = Color.grey;
        }

        // Puntuacion
        if (_mLevel.score > 0) {
            label_score.text = LanguageData.Get ("score") + " " + _mLevel.score;
        } else {
            label_score.text = string.Empty;
        }

        // Titulo
        label_title.text = LanguageData.Get ("levelName" + _mLevel.num);

        // Texto level
        label_levelNum.text = _mLevel.num.ToString ();
        label_levelNum.color = Color.white;
    }

    public void SetScroolView (UIScrollView scroolView) {
        uiDragScrollView.scrollView = scroolView;
    }

    public void OnPlayLevel () {
        if (GameManager.DEBUG) { Debug.Log ("Menu_Play_Controller OnPlayLevel " + _mLevel.num); }
        // Coming soon
        if (_mLevel.num == 5) {
            GameManager.getInstance().cWindowAlert.show(LanguageData.Get("comingSoonTitle"), LanguageData.Get("comingSoonTxt"), LanguageData.Get("rate"), LanguageData.Get("later"), OnRateApp, null);
        } else {
            _PlayController.PlayLevel (_mLevel.num);
        }
    }

    /// <summary>
    /// Rate callback of the alert; it only logs when GameManager.DEBUG is set.
    /// </summary>
    private void OnRateApp () {
        if (GameManager.DEBUG) {
            Debug.LogError ("RAte app");
        }
    }
}
