using System;
using UnityEngine;

///<summary>
/// This is the MVC class.
/// is the MVC Manager, please call the static method Init.
/// If you want to debug the use of MVC use the flag MVC.debug = true on the GameObject where you Init the MVC.Init.
///</summary>
/// <example>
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
/// </example>
public class MVC
{
	/// <summary>
	/// Global switch for the @@@ trace logs across Controller, View and ControllerView.
	/// </summary>
	public static bool debug = false;
	/// <summary>
	/// Validates the arguments and logs instead of throwing; any null argument means the controller
	/// is never initialised.
	/// </summary>
	public static void Init(Controller controller, Model model, UnityEngine.Object manager)
	{
		if (manager==null)
		{
			Debug.LogError("!!!MVC.Init null manager");
			return;
		}
		if (controller == null)
		{
			Debug.LogError("!!!MVC.Init controller is null at manager: "+manager.name);
			return;
		}

		if (model == null)
		{
			Debug.LogError("!!!MVC.Init model is null at manager: "+manager.name+ " use new Model() to set a dummy model");
			return;
		}
		
		
		if (debug)
		{
			Debug.Log("@@@ MVC.Init("+controller.name+","+manager.name+")");
		}
		
		
		controller.Init(manager, model);
	}
	
	/// <summary>
	/// preventUpateViewTime is the minimum seconds between model-driven redraws of this
	/// ControllerView.
	/// </summary>
	public static void Init(ControllerView controllerView, Model model, UnityEngine.Object manager, float preventUpateViewTime)
	{
		if (manager==null)
		{
			Debug.LogError("!!!MVC.Init null manager");
			return;
		}
		if (controllerView == null)
		{
			Debug.LogError("!!!MVC.Init controllerView is null at manager: "+manager.name);
			return;
		}
		
		if (model == null)
		{
			Debug.LogError("!!!MVC.Init model is null at manager: "+manager.name+ " use new Model() to set a dummy model");
			return;
		}
		
		
		if (debug)
		{
			Debug.Log("@@@ MVC.Init("+controllerView.name+","+manager.name+","+model.ToString()+")");
		}
		
		controllerView.Init(manager, model, preventUpateViewTime);
	}
	

}
