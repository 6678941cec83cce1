/*
 * Holds one ranked player on a level (id, display name, score, rank and Facebook id). The
 * constructor sets every field once, and the getters only read them.
 */
using UnityEngine;

/**
 * Clase que contiene información del jugador y su puntuacion en un nivel
 */
public class BeatPlayer {

	private int _id;
	private string _name;
	private int _score;
	private int _top;
	private string _facebookId;

	public BeatPlayer (int id, string name, int score, int top, string facebookId) {
		if (GameManager.DEBUG) {
			Debug.Log ("--- new BeatPlayer " + name + "(" + id + ") s:" + score + " t:" + top);
		}
		_id = id;
		_name = name;
		_score = score;
		_top = top;
		_facebookId = facebookId;
	}

	public int id {
		get {
			return _id;
		}
	}

	public string name {
		get {
			// A player named "Guest" with id 42 reads as "Guest_42", so guests can be told apart
			// in lists.
			if (_name == "Guest") {
				return "Guest_" + _id;
			}
			return _name;
		}
	}
	
	public int score {
		get {
			return _score;
		}
	}
	
	public int top {
		get {
			return _top;
		}
	}

	public string facebookId {
		get {
			return _facebookId;
		}
	}


}
