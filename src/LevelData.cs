/*
 * Holds one level's score state and its daily-challenge leaderboard, merging the locally saved
 * points, stars and rank with server replies. Every instance subscribes to the static GameServer
 * events, so each one receives every reply and keeps only those whose first field matches its
 * level number. Load requests the beat list at most once per UPDATE_TIME_MIN seconds, and
 * OnLoadBeatList and OnLoadSaveGame parse the reply, rebuild the player list and set the countdown
 * to the end of the challenge day. During play the currentScore setter walks that list to track
 * the rank being reached, and Save stores and uploads a better result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelData : Model {

	private const float REUPDATEIFTIMEGREATHERTHAN = 300f; // 5min
	public const float UPDATE_TIME_MIN = 60f;
	private int _num;
	private int _currentScore;
	private int _currentTop;
	private int _bestScore;
	private int _bestStars;
	private int _bestTop;
	private DateTime _bestDate;
	private int _score;
	private int _stars;
	private int _top;
	private int _totPlayersAtMyScore;
	private DateTime _date;
	private TimeSpan _timeToEndChallengue;
	private float _cTime;
	private float _reLoadTime;
	private SaveGame _saveGame;
	private bool _loading;
	private bool _loaded;
	private GameManager _gameManager;
	private bool _levelImprove;
	private List<BeatPlayer> _beatPlayers;
	private BeatPlayer _beatPlayer;
	/// <summary>
	/// Upper score bound sent with the beat-list request; Load recomputes it on every call that
	/// reaches the server.
	/// </summary>
	private int _loadMaxPoints = 150;

	public LevelData (int levelNum) {
		GameServer.Event_INIT += OnGameServerInit;
		_gameManager = GameManager.getInstance ();
		_saveGame = _gameManager.saveGame;
		_levelImprove = false;
		// Control respuesta del servidor
		GameServer.Event_SAVEGAME += OnLoadSaveGame;
		GameServer.Event_BEATLIST += OnLoadBeatList;
		GameServer.Event_FACEBOOK += OnLoadFacebook;

		// Starting one interval in the past lets the first Load pass the throttle at once: with
		// Time.time at 0, -60 + 60 <= 0.
		_reLoadTime = -UPDATE_TIME_MIN;
		_cTime = Time.time;
		_beatPlayers = new List<BeatPlayer> ();
		_beatPlayer = null;
		_loaded = false;

		_num = levelNum;
		_currentScore = 0;
		_currentTop = 0;
		_score = _saveGame.GetPoints (_num);
		_stars = _saveGame.GetStars (_num);
		_top = _saveGame.GetTop (_num);
		Changed ();
	}

	public void SetLoadData (ArrayList mData) {
		// Counts injected data as a fresh load, so Load will not request again for UPDATE_TIME_MIN
		// seconds.
		_reLoadTime = Time.time;
		OnLoadBeatList (mData);
	}

	/**
	 * Obtiene los datos del nivel
	 */
	public void Load () {
		// After a load at time 100, further calls do nothing until Time.time reaches 160.
		if (_reLoadTime + UPDATE_TIME_MIN <= Time.time) {
			// _loading is set even when the server is not yet initialised, and OnGameServerInit
			// uses it to retry once the server comes up.
			_loading = true;
			_reLoadTime = Time.time;
			if (_gameManager.gameServer.isInit) {
				_loadMaxPoints = 150;
				// Asks for players up to 100 points above the best score, but never below 150:
				// bestScore 120 requests 150, and bestScore 180 requests 280.
				if (bestScore > _loadMaxPoints) {
					_loadMaxPoints = bestScore + 100;
				}
				_gameManager.gameServer.GetBeatList (_num, _loadMaxPoints);
			}
		}
	}

	private void OnGameServerInit (bool succes) {
		if (succes && _loading) {
			// Clears the timestamp stored by the earlier attempt so the retried Load is not
			// blocked by the throttle.
			_reLoadTime = -UPDATE_TIME_MIN;
			Load ();
		}
	}


	/**
	 * Save new score if bigger that score
	 */
	public void Save () {
		// Only a result better than the saved score is stored; an equal or lower score changes
		// nothing.
		if (_currentScore > _score) {
			// Stars follow fixed thresholds of 50, 100 and 150 points: a score of 120 gives 2
			// stars, and 49 gives 0.
			if (_currentScore >= 150) {
				_stars = 3;
			} else if (_currentScore >= 100) {
				_stars = 2;
			} else if (_currentScore >= 50) {
				_stars = 1;
			} else {
				_stars = 0;
			}

			_score = _currentScore;
			_top = _currentTop;
			_saveGame.SetPoints (_num, _score);
			_saveGame.SetStars (_num, _stars);
			_saveGame.SetTop (_num, _top);
			// Marks a pending server round trip, which OnLoadSaveGame clears when the reply for
			// this level arrives.
			_loading = true;
			_gameManager.gameServer.SetSaveGame (_num, _stars, _score);
		}
	}

	/**
	 * Getters and Setters
	 */
	public int num {
		get {
			return _num;
		}
	}

	public int score {
		get {
			return _score;
		}
	}

	public int stars {
		get {
			return _stars;
		}
		set {
			_stars = value;
		}
	}

	public int totPlayersAtMyScore {
		get {
			return _totPlayersAtMyScore;
		}
	}

	public void UpdateTime (int seconds) {
		// Moves the server-supplied date back by the given number of seconds.
		_date = _date.Add (new TimeSpan (0, 0, -seconds));
	}

	public bool levelImprove {
		get {
			// Read-once flag: the first read after an improvement returns true and clears it, so
			// later reads return false until currentScore again exceeds the saved score.
			if (_levelImprove) {
				_levelImprove = false;
				return true;
			}
			return false;
		}
	}

	public int currentTop {
		get {
			return _currentTop;
		}
	}

	public int currentScore {
		get {
			return _currentScore;
		}
		set {
			// Improvement is judged against the saved score, not against the previous current
			// score.
			if (value > _score) {
				_levelImprove = true;
			}
			_currentScore = value;
			// Actualizamos currentTop
			// 1. Miramos si hemos batido der primero
			if (_currentScore == 0) {
				_currentTop = 0;
				_beatPlayer = null;
				foreach (BeatPlayer bPlayer in _beatPlayers) {
					if (bPlayer.id != _gameManager.gameServer.player.id && bPlayer.score > _currentScore) {
						_beatPlayer = bPlayer;
						break;
					}
				}
				
			}
			// 2. Miramos si hemos adelantado alguna posición
			if (_beatPlayer != null && _currentScore > _beatPlayer.score) {
				_currentTop = _beatPlayer.top;
				_beatPlayer = null;
				foreach (BeatPlayer bPlayer in _beatPlayers) {
					if (bPlayer.id != _gameManager.gameServer.player.id && bPlayer.score > _currentScore) {
						_beatPlayer = bPlayer;
						break;
					}
				}
			}
			Changed ();
		}
	}

	/**
	 * Obtenemos el siguiente usuario que hemos batido
	 */
	public BeatPlayer GetBeatPlayerScore () {
		// Returns the first listed player whose score exceeds the saved score, or null when no
		// player does or the list is empty; the local player is not excluded here.
		foreach (BeatPlayer bPlayer in _beatPlayers) {
			if (bPlayer.score > _score) {
				return bPlayer;
			}
		}
		return null;
	}

	/**
	 * Calculamos cuanto queda hasta final
	 */
	public TimeSpan timeToEndChallengue {
		get {
			// Until a beat list has arrived, the countdown reads as zero.
			if (!_loaded) {
				return new TimeSpan();
			}
			// Subtracts the real time passed since the previous read, so the countdown advances
			// only when it is read.
			float cTimeMiliseconds = (Time.time - _cTime) * 1000f;
			_cTime = Time.time;
			_timeToEndChallengue = _timeToEndChallengue.Add(TimeSpan.FromMilliseconds (-cTimeMiliseconds));
			// Once the milliseconds part of the remaining time turns negative, the level reloads
			// and zero is shown; Load's throttle limits how often this fires.
			if (_timeToEndChallengue.Milliseconds < 0) {
				// Reloading level nums
				Load();
				return new TimeSpan(); // Nuevo desafíos, esperamos a recibir el response
			}
			return _timeToEndChallengue;
		}
	}

	/**
	 * CALLBACKS INFO SERVER
	 */
	public bool isLoading {
		get {
			return _loading;
		}
	}

	public bool isLoaded {
		get {
			return _loaded;
		}
	}

	public int top {
		get {
			return _top;
		}
	}
	
	public int bestTop {
		get {
			return _bestTop;
		}
	}
	
	public int bestScore {
		get {
			return _bestScore;
		}
	}
	
	public int bestStars {
		get {
			return _bestStars;
		}
	}
	public BeatPlayer beatPlayer {
		get {
			return _beatPlayer;
		}
	}

	/**
	 * METODOS DE SALVADO
	 */
	private void OnLoadSaveGame (ArrayList mData) {
		// Reply layout: mData[0] holds [level, score, stars, date, top, bestTop, bestScore,
		// bestStars, bestDate, flag], and each later entry holds [id, name, facebookId, score,
		// top] for one ranked player.
		ArrayList saveGame = (ArrayList)mData [0];
		int numLevel = int.Parse (saveGame [0].ToString ());
		if (numLevel == _num) {
			_score = int.Parse (saveGame [1].ToString ());
			_stars = int.Parse (saveGame [2].ToString ());
			_date = DateTime.Parse (saveGame [3].ToString ());

			_top = int.Parse (saveGame [4].ToString ());

			// The challenge ends at 23:59:59 of the server date, so a date of 18:30:00 leaves
			// 5:29:59 on the countdown.
			DateTime limitTime = new DateTime (_date.Year, _date.Month, _date.Day, 23, 59, 59);
			_timeToEndChallengue = limitTime - _date;
			_cTime = Time.time;

			// The best-result fields are read only when the sixth field is not empty, and only
			// then is the local save overwritten with the server's score, stars and top.
			if (saveGame [5].ToString () != string.Empty) {
				_bestTop = int.Parse (saveGame [5].ToString ());
				_bestScore = int.Parse (saveGame [6].ToString ());
				_bestStars = int.Parse (saveGame [7].ToString ());
				_bestDate = DateTime.Parse (saveGame [8].ToString ()); 
				_saveGame.SetPoints (_num, _score);
				_saveGame.SetStars (_num, _stars);
				_saveGame.SetTop (_num, _top);
				if (GameManager.DEBUG) {
					Debug.Log (("_bestTop:" + _bestTop + "_bestScore:" + _bestScore+ "_bestStars:" + _bestStars + "_bestDate:" + _bestDate));
				}
			}
			bool isStunValue = saveGame [9].ToString () == "true";

			// Rebuilt from scratch on each reply in the server's order; the currentScore setter
			// and GetBeatPlayerScore both take the first match in that order.
			_beatPlayers = new List<BeatPlayer> ();
			for (int t = 1; t < mData.Count; t++) {
				ArrayList beatL = (ArrayList)mData [t];
				int id = int.Parse (beatL [0].ToString ());
				string name = beatL [1].ToString ();
				string facebookId = beatL [2].ToString ();
				int score = int.Parse (beatL [3].ToString ());
				int top = int.Parse (beatL [4].ToString ());
				_beatPlayers.Add (new BeatPlayer (id, name, score, top, facebookId));
			}

			// Averiguamos si me han batido alguien
			_beatPlayer = null;
			foreach (BeatPlayer bPlayer in _beatPlayers) {
				if (bPlayer.id != _gameManager.gameServer.player.id && bPlayer.score > _currentScore) {
					_beatPlayer = bPlayer;
					break;
				}
			}
			if (GameManager.DEBUG) {
				Debug.Log ("\t_beatPlayers.Count:" + _beatPlayers.Count);
			}
			if (_beatPlayers.Count != 0) {
				foreach (BeatPlayer bPlayer in _beatPlayers) {
					if (bPlayer.id != _gameManager.gameServer.player.id && bPlayer.score > _currentScore) {
						_beatPlayer = bPlayer;
						break;
					}
				}
			} 
			// Clears the pending flag set by Save or Load, then calls Changed so listeners redraw.
			_loading = false;
			Changed ();
		}
	}

	private void OnLoadFacebook (ArrayList mData) {
		Debug.LogError ("!!!!!! LevelData(" + _num + "):OnLoadFacebook " + mData);
		// Reads the number of affected friends from the first field of the first entry and logs
		// it.
		ArrayList facebookInfo = (ArrayList)mData [0];
		int totalAmigosAfectados = int.Parse (facebookInfo [0].ToString ());
		Debug.LogError ("Total amigos afectados " + totalAmigosAfectados);
		int loadMaxPoints = 150;
		if (bestScore > 150) {
			loadMaxPoints = bestScore;
		}
	}

	private void OnLoadBeatList (ArrayList mData) {
		// Reply layout: mData[0] holds [level, date], and later entries are player rows laid out
		// as in OnLoadSaveGame.
		ArrayList levelInfo = (ArrayList)mData [0];
		int numLevel = int.Parse (levelInfo [0].ToString ());
		if (numLevel == _num) {
			_date = DateTime.Parse (levelInfo [1].ToString ());
			DateTime limitTime = new DateTime (_date.Year, _date.Month, _date.Day, 23, 59, 59);
			_timeToEndChallengue = limitTime - _date;
			_cTime = Time.time;

			_beatPlayers = new List<BeatPlayer> ();
			for (int t = 1; t < mData.Count; t++) {
				ArrayList beatL = (ArrayList)mData [t];
				int id = int.Parse (beatL [0].ToString ());
				string name = beatL [1].ToString ();
				string facebookId = beatL [2].ToString ();
				int score = int.Parse (beatL [3].ToString ());
				int top = int.Parse (beatL [4].ToString ());
				_beatPlayers.Add (new BeatPlayer (id, name, score, top, facebookId));
			}

			// Averiguamos si me han batido alguien
			_beatPlayer = null;
			foreach (BeatPlayer bPlayer in _beatPlayers) {
				if (bPlayer.id != _gameManager.gameServer.player.id && bPlayer.score > _currentScore) {
					_beatPlayer = bPlayer;
					break;
				}
			}

			// Only this handler sets _loaded, which starts the countdown and stops Menu_LevelPlay
			// from calling Load on show.
			_loaded = true;
			_loading = false;
			Changed ();
		}
	}




}
