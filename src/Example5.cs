using UnityEngine;


///<summary>
///This is an example of the use MVC.cs with the classes Some_Controller and Some_View
/// <a href="http://www.tasharen.com/forum/index.php?topic=4487.0" > MVC documentation </a>
///</summary>
///<example>
///public Some_Controller cSome;
///	private Some_Model _mSome;
///	void Start () 
///	{	
///		_mSome = new Some_Model();
///		MVC.debug = false;
///		MVC.Init(cSome, _mSome, this);
///		StartCoroutine(_mSome.CounterCorutine());
///	}
///}
///</example>
public class Example5 : MonoBehaviour 
{
	/// <summary>
	/// A controller class.
	/// </summary>
	public Some_Controller cSome;
	
	private Some_Model _mSome;
	
	void Start () 
	{	
		_mSome = new Some_Model();
		MVC.debug = false;
		// cSome must be an inspector-assigned Some_Controller or Init logs an error and stops.
		MVC.Init(cSome, _mSome, this);
		StartCoroutine(_mSome.CounterCorutine());
	}
}
