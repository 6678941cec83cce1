using UnityEngine;

///<summary>
/// This is an example of the use MVC.cs with the classes ControllerView,
/// This is the simplest way to not mantain two classes for small modules, but has a trade-off with performance.
/// 
/// <a href="http://www.tasharen.com/forum/index.php?topic=4487.0" > MVC documentation </a>
///</summary>
///<example>
///public Some_ControllerView cvSome;
///	private Some_Model _mSome;
///	void Start () 
///	{	
///		_mSome = new Some_Model();
///		MVC.debug = false;
///		MVC.Init(cvSome, _mSome, this,0.5f);
///		StartCoroutine(_mSome.CounterCorutine());
///	}
///}
///</example>
public class Example3 : MonoBehaviour 
{
	/// <summary>
	/// A view&amp;controller class.
	/// </summary>
	public Some_ControllerView cvSome;
	
	private Some_Model _mSome;
	
	void Start () 
	{	
		_mSome = new Some_Model();
		
		// Init MVC architecture. IMPORTANT Please Init in Awake or Start function, there are faster ways but be sure that the elements are setted in the init.
		MVC.debug = false;
		
		// If you want to prevent this view to update more than 1/s with a model's event being thrown every milisecond ex.
		MVC.Init(cvSome, _mSome, this,0.5f); // the last parameter is the time to prevent this
		
		// Counting starts after Init so the view is already subscribed when the first change
		// fires.
		StartCoroutine(_mSome.CounterCorutine());
	}
}
