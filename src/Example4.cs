using UnityEngine;

///<summary>
/// This is an example of the use MVC.cs with the classes MVCController and Some_NGUI_View
/// This is the simplest way for NGUI but with a trade-off on performance. 
/// Separate the control logic from the view
/// <a href="http://www.tasharen.com/forum/index.php?topic=4487.0" > MVC documentation </a>
///</summary>
///<example>
///public Some_NGUI_Controller cNguiSome; 
///	private Some_Model _mSome;
///	void Start () 
///	{	
///		_mSome = new Some_Model();
///		MVC.debug = false;
///		MVC.Init(cNguiSome, _mSome, this);
///		StartCoroutine(_mSome.CounterCorutine());
///	}
///}
///</example>
public class Example4 : MonoBehaviour 
{
	/// <summary>
	/// A view class.
	/// </summary>
	public Some_NGUI_Controller cNguiSome;
	
	private Some_Model _mSome;
	
	void Start () 
	{	
		_mSome = new Some_Model();
		MVC.debug = false;
		// The Controller overload takes no throttle; the view redraws on every change.
		MVC.Init(cNguiSome, _mSome, this);
		StartCoroutine(_mSome.CounterCorutine());
	}
}
