/*
 * Holds one online match between the local player and one opponent, built from server rows. The
 * constructor fills every field and works out the local player's number from the opponent's. The
 * two Update overloads later overwrite the fields that change, and the longer one also maps the
 * server's per-player win counts onto this side's wins and losses. Read-only properties expose the
 * fields plus two derived values: whose turn it is and how many rounds have been played.
 */
using UnityEngine;
/*
 * Clase que define los parámetros de una partida en red
 */
public class NetGame  {
	
		int _id;
    int _playerOtherId;

		int _playerOther_num;
		
		/// <summary>
		/// Set only in the constructor, so neither Update overload changes which side is local.
		/// </summary>
		int _player_num;
		int _turnNum;
		int _totWins;
		int _totLoses;
    string _gameState;
    System.DateTime _date;

    int _levelNum;

    int _lastResult1;
    int _lastResult2;
    int _lastPlayerWinNum;

    public NetGame( int id,int otherPlayerNum, int playerOtherId, int turnNum, int totWins, int totLoses, string gameState, System.DateTime date, int levelNum, int lastResult1, int lastResult2, int lastPlayerWinNum){
        _id = id;
        _playerOther_num = otherPlayerNum;
        _playerOtherId = playerOtherId;
        _turnNum = turnNum;
        _totWins = totWins;
        _totLoses = totLoses;
        _gameState = gameState;
        _date = date;
        _levelNum = levelNum;
        _lastResult1 = lastResult1;
        _lastResult2 = lastResult2;
        _lastPlayerWinNum = lastPlayerWinNum;
        // Any opponent number other than 1 makes the local player 1. For example, opponent 1 gives
        // player_num 2, while opponent 2 or 0 gives player_num 1.
        if (_playerOther_num == 1)
        {
            _player_num = 2;
        }
        else
        {
            _player_num = 1;
        }
    }

    public void Update(int turnNum, int totWins1, int totWins2, int result1, int result2, int playerWinNum, System.DateTime date, int levelNum, string gameState)
    {
        _turnNum = turnNum;
        // Wins follow the local player number. For example, with player_num 2, totWins1 3 and
        // totWins2 5 give totWins 5 and totLoses 3.
        if (player_num == 1)
        {
            _totWins = totWins1;
            _totLoses = totWins2;
        }
        else
        {
            _totWins = totWins2;
            _totLoses = totWins1;
        }
        _lastResult1 = result1;
        _lastResult2 = result2;
        _date = date;
        _lastPlayerWinNum = playerWinNum;
        _gameState = gameState;
        _levelNum = levelNum;
    }

    /// <summary>
    /// Leaves the win and loss tallies, the last results and the last winner untouched.
    /// </summary>
    public void Update(int turnNum, System.DateTime date, int levelNum, string gameState)
    {
        _turnNum = turnNum;
        _date = date;
        _levelNum = levelNum;
        _gameState = gameState;
    }


    public int id
    {
        get { return _id;}
    }
    public int playerOtherId
    {
        get { return _playerOtherId;}
    }
    public int playerOther_num
    {
        get { return _playerOther_num; }
    }
    public int player_num
    {
        get { return _player_num; }
    }
    public int turnNum
    {
        get { return _turnNum; }
    }
    public int totWins
    {
        get { return _totWins; }
    }
    public int totLoses
    {
        get { return _totLoses; }
    }
    public string gameState
    { 
        get { return _gameState; }
    }
    public System.DateTime date
    {
        get { return _date; }
    }
		
		public int levelNum
		{
        get { return _levelNum; }
    }
    public int lastResult1
    {
        get { return _lastResult1; }
    }
    public int lastResult2
    {
        get { return _lastResult2; }
    }
    public int lastPlayerWinNum
    {
        get { return _lastPlayerWinNum; }
    }
	
    public bool isMyTurn
    {
        // True whenever the turn number differs from the opponent's number, so any other value,
        // including 0, counts as the local player's turn.
        get { return (_turnNum == _playerOther_num) ? false : true; }
    }

    public int totPartidas
    {
        get { return _totWins + _totLoses; }
    }
}
