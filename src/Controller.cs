using System;
using UnityEngine;

///<summary>
/// This is the Controller class.
/// For Controller only, please set as MonoBahaviour for configuration on the inspector.
/// 
/// Please override the StartController method.
///</summary>
///public class ExampleArchitecture : MonoBehaviour
///{
///	public YourController c;
///	private YourModel _m;
///	void Awake () 
///	{	
///		_m = new YourModel();
/// 	MVC.Init(c, _m, this);
///	}
///}
///<example>
///Example for the Controller Class. Please use MVCController for Controller + View in one script
///public class MyController : Controller
///{
///	protected override void StartController()
///	{
///		// Add Controller initialisation here 
///	}
///}
///</example>
public class Controller:MonoBehaviour
{
	/// <summary> 
	/// Set the View objet in the inspector
	/// </summary> 
	public View view;
	/// <summary> 
	/// Model
	/// </summary> 
	protected Model _model;
	/// <summary> 
	/// GameManager
	/// </summary> 
	protected UnityEngine.Object _manager;
	
	/// <summary> 
	/// Init method of the Controller, initialize the Controller, load the Model, the View and call the StartController method.
	/// </summary> 
	public void Init(UnityEngine.Object manager,Model model)
	{
		
		_manager = manager;
		_model = model;

		
		// An inspector-assigned view wins; otherwise a View on the same GameObject is used.
		if (view == null)
		{
			view = GetComponent<View>();	
		}
		
		
		
		// Init view. Important to ask if is it null
		if (view != null)
		{
			view.Init(this, _model);	
		}
		else
		{
			Debug.LogError("Controller "+this.name+" has no view");		
		}
		
		if (MVC.debug)
		{
			// Dereferences manager, so a null manager throws here when debug logging is on;
			// MVC.Init rejects null managers before this.
			Debug.Log("@@@Controller."+this.name+".Init("+manager.name+")");	
		}
		
		StartController();	
	}
	
	/// <summary> 
	///  Method called when all the elements (GameObject, Model, View, etc) are setted and is a good way to init your code.
	/// </summary> 
	protected virtual void StartController()
	{
		// The base version only logs; subclasses must override to do any setup.
		Debug.LogError("Controller "+this.name+": Please override StartController method"); // It is better to throw an Error
	}
}
