using System;
using UnityEngine;

///<summary>
/// This is the MVC Model Class.
///
/// Use this Class to conect your Models to the MVC framework. Is not a MonoBahaviour class, the methods are public to the model. 
/// In your class call the protected method Changed or Error to throw an event in this model.
///</summary>
/// <example>
///Example for the Controller Class. Please use MVCController for Controller + View in one script
///public class SomeModel :  Model
///{
///	private string _param1;
/// 
///	public string param1
///	{
///		get
///		{
///			return _param1;
///		}
///		set
///		{
///			_param1 = value;
///			// When you set the param1 just call the method changed to inform the views.
///			Changed();
///		}
///	}
/// }
/// </example>
public class Model
{
	public event System.Action Event_Changed;
	public event System.Action Event_Error;
	
	
	/// <summary>
	/// The null check avoids an exception when nobody is subscribed.
	/// </summary>
	protected void Changed()
	{
		if (Event_Changed != null)
		{
			Event_Changed();	
		}	
	}
	
	/// <summary>
	/// Nothing shown here subscribes to Event_Error, so it fires only for external listeners.
	/// </summary>
	protected void Error()
	{
		if (Event_Error != null)
		{
			Event_Error();	
		}	
	}
	

}
