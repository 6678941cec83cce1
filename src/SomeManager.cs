using UnityEngine;

///<summary>
/// This is an example of the use MVC.cs with the classes Some_Controller, Some_View both MonoBehavior and other controller,view like Some_NGUI_Controller and Some_NGUI_View
/// This is the way create several controllers for a single model. 
/// <a href="http://www.tasharen.com/forum/index.php?topic=4487.0" > MVC documentation </a>
///</summary>
///<example>
///public Some_Controller c_some; 
///	public Some_NGUI_Controller c_NguiSome; 
///	private Some_Model _mSome;
///	void Start () 
///	{	
///		_mSome = new Some_Model();
///		
///		// Init MVC architecture. IMPORTANT Please Init in Awake or Start function, there are faster ways but be sure that the elements are setted in the init.
///		
///		// More than one controller on the same model...
///		MVC.debug = false;
///		MVC.Init(c_some, _mSome, this);
///		MVC.Init(c_NguiSome, _mSome, this);
///		
///		StartCoroutine(_mSome.CounterCorutine());
///	}
///}
///</example>
public class SomeManager : MonoBehaviour 
{
	public Some_Controller c_some;
	public Some_NGUI_Controller c_NguiSome;
	
	private Some_Model _mSome;
	
	void Start () 
	{	
		_mSome = new Some_Model();
		
		// Init MVC architecture. IMPORTANT Please Init in Awake or Start function, there are faster ways but be sure that the elements are setted in the init.
		
		// More than one controller on the same model...
		MVC.debug = false;
		MVC.Init(c_some, _mSome, this);
		// Every change of the shared model notifies both views.
		MVC.Init(c_NguiSome, _mSome, this);
		
		StartCoroutine(_mSome.CounterCorutine());
	}
}
