using UnityEngine;



///<summary>
/// Example for the Controller Class
/// </summary>
///<example> 
///public class Some_Controller : MVCController
///{ 
/// 
///	private SomeManager _someManager;
///	private Some_View _vSome;
/// 
///	private Some_Model _mSome;
/// 
///	protected override void StartController()
///	{
///		Debug.Log("### Some_Controller StartController");
/// 
///		_someManager = (SomeManager)_manager;
///		_mSome = (Some_Model)_model;
///		_vSome = (Some_View)view;
///		
///	}
/// }
///</example>
public class Some_Controller : Controller
{
	private Example5 _someManager; //Used for pass params between class, if you need control the class Game is better to make a static class...
	private Some_View _vSome; // view of the Model
	private Some_Model _mSome; // Model
	
	protected override void StartController()
	{
		Debug.Log("### Some_Controller StartController");
		
		_someManager = _manager as Example5;
		_mSome = (Some_Model)_model;
		_vSome = (Some_View)view;
		
	}
}
