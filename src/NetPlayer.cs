/*
 * Holds one remote player's profile and tallies. The constructors and the Set overloads fill the
 * identity fields without notice, while each Update overload also calls Changed from the Model
 * base afterwards. The counters start at -1 and the nickname at "Guest" until an Update supplies
 * them.
 */
using UnityEngine;
/*
 * Clase que define los parámetros de un jugador de red
 */

public class NetPlayer : Model
{
    int _id;
    string _name;
    string _faceboock;
    string _apodo = "Guest";
    /// <summary>
    /// Wins, losses and games stay -1 until an Update overload assigns them; rank can also come
    /// from the four-argument constructor or Set.
    /// </summary>
    int _totWins = -1;
    int _totLoses = -1;
    int _totGames = -1;
    int _rank = -1;

    public NetPlayer()
    {
    }

    public NetPlayer(int id, string name, string facebook)
    {
        _id = id;
        _name = name;
        _faceboock = facebook;
    }

    public NetPlayer(int id, string name, string facebook, int rank)
    {
        _id = id;
        _name = name;
        _faceboock = facebook;
        _rank = rank;
    }

    /// <summary>
    /// Unlike the Update overloads, neither Set overload calls Changed.
    /// </summary>
    public void Set(int id, string name, string facebook)
    {
        _id = id;
        _name = name;
        _faceboock = facebook;
    }

    public void Set(int id, string name, string facebook, int rank)
    {
        _id = id;
        _name = name;
        _faceboock = facebook;
        _rank = rank;
    }

    public void Update(string name, string facebook, int rank)
    {

        _name = name;
        _faceboock = facebook;
        _rank = rank;
        Changed();
    }

    /// <summary>
    /// Leaves totGames and the nickname as they were; only the seven-argument overload sets those.
    /// </summary>
    public void Update(int rank, int totWins, int totLoses)
    {
        _rank = rank;
        _totWins = totWins;
        _totLoses = totLoses;
        Changed();
    }
    public void Update(string name, string facebook, int totWins, int totLoses, int totGames, int rank,string apodo)
    {

        _name = name;
        _faceboock = facebook;
        _totWins = totWins;
        _totLoses = totLoses;
        _totGames = totGames;
        _rank = rank;
        _apodo = apodo;
        Changed();
    }

    public int id 
    { get { return _id; } }

    public string name
    { get { return _name; } }

    public string faceboock
    { get { return _faceboock; } }

    public int totWins { get { return _totWins; } }
    public int totLoses { get { return _totLoses; } }
    public int totGames { get { return _totGames; } }
    public int rank { get { return _rank; } }

    public string apodo
    { get { return _apodo; } }
}
