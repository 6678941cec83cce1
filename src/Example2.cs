using UnityEngine;

///<summary>
/// This is an example of the use MVC.cs with the classes MVCController and NGUI_ControllerView
/// This is the simplest way for NGUI but with a trade-off on performance. 
/// Separate the control logic from the view, when visual counters are small is better keep them unify. 
/// <a href="http://www.tasharen.com/forum/index.php?topic=4487.0" > MVC documentation </a>
///</summary>
/// <example>
/// public Some_NGUI_ControllerView cNguiSome; // NGUI_ControllerView
///	private Some_Model _mSome;
/// void Start () 
///{	
///	_mSome = new Some_Model();
///	MVC.debug = false;
///	MVC.Init(cNguiSome, _mSome, this, 0.5f);
///	StartCoroutine(_mSome.CounterCorutine());
/// }
/// </example>
public class Example2 : MonoBehaviour 
{
	/// <summary>
	/// A view and a controller class.
	/// </summary>
	public Some_NGUI_ControllerView cNguiSome;
	
	private Some_Model _mSome;
	
	void Start () 
	{	
		_mSome = new Some_Model();
		
		// Init MVC architecture. IMPORTANT Please Init in Awake or Start function, there are faster ways but be sure that the elements are setted in the init.
		MVC.debug = false;
		
		// If you want to prevent this view to update more than 1/s with a model's event being thrown every miliseconds ex.
		MVC.Init(cNguiSome, _mSome, this,0.5f); // the last parameter is the time to prevent this
		
		// The coroutine runs on this MonoBehaviour, so it stops when this object is disabled or
		// destroyed.
		StartCoroutine(_mSome.CounterCorutine());
	}
}
