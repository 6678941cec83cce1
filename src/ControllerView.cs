using System;
using UnityEngine;

///<summary>
/// This is faster and easier for you when the View receive events directly from the Model, simple and quick to prototype.
/// You loose speed in the execution time and maybe you have more classes difficult to maintain when is bigger (you have to mantain the control logic of your app and the views loggic (visiblity, animation, events)).
/// For ControllerView only, please set as MonoBahaviour for configuration on the inspector.
/// 
/// If you need sepparate your class you have 2 patterns Controller+View and NGUI_Controller+NGUI_View.
/// 
///</summary>
///<example>
///Example for the ControllerView Class. You have the functions in one script
///public class ExampleArchitecture : MonoBehaviour
///{
///	public YourControllerView c;
///	private YourModel _m;
///	void Awake () 
///	{	
///		_m = new YourModel();
/// 	MVC.Init(c, _m, this);
///	}
///}
///public class MyController : ControllerView
///{
///	protected override void StartView()
///	{
///		// Add controller initialisation here 
///	}
/// 
/// 	protected override void Visible()
///	{
///		// set visible menu here 
///	}
///	
/// 	protected override void Invisible()
///	{
///		// set invisible menu here 
///	}
/// }
/// </example>

public class ControllerView:MonoBehaviour
{	public bool visibleOnAwake = true;
	protected Model _model;
	
	protected UnityEngine.Object _manager;
	
	private bool _isVisible;
	
	private float _time;
	
	/// <summary>
	/// Minimum seconds between two UpdateView calls triggered by model changes.
	/// </summary>
	private float _preventUpdateViewTime = 0.5f;
	
	private bool _isEnable;
	
	private bool _isPending;
	
	void OnEnable()
	{
		_isEnable = true;
		_isPending = false;
	}
	void OnDisable()
	{
		_isEnable = false;
	}
	// A destroyed view stops listening to a model that lives on.
	protected virtual void OnDestroy()
	{
		if (_model != null)
		{
			_model.Event_Changed -= this.UpdateViewListener;
		}
	}

	
	public void Init(UnityEngine.Object manager, Model model, float preventUpdateViewTime)
	{
		_preventUpdateViewTime = preventUpdateViewTime;
		_manager = manager;
		_time = 0;
		if (MVC.debug)
		{
			Debug.Log("@@@ControllerView."+this.name+".Init("+(manager == null ? "null" : manager.name)+") m:"+(model == null ? "null" : model.GetType().ToString())+"");
		}
		 
		_isVisible = visibleOnAwake;
		
		// A reinitialised view stops listening to its previous model.
		if (_model != null)
		{
			_model.Event_Changed -= this.UpdateViewListener;
		}
		
		_model = model;
		
		if( _model == null )
		{
			Debug.LogError("View "+this.name+" has no model");
		}
		else
		{
			_model.Event_Changed	+= UpdateViewListener;
		}	
		
		
		StartControllerView();
	}
	
	protected virtual void StartControllerView()
	{
	}
	
	
	/// <summary>
	/// Is view's canvas visible?
	/// </summary>
	/// <value><c>true</c> if is visible; otherwise, <c>false</c>.</value>
	public bool isVisible 
	{
		get
		{
			return _isVisible;
		}
		// Setting the value always runs OnShow or OnHide, even if visibility did not change.
		set
		{
			_isVisible = value;
			
			if (_isVisible)
			{
				OnShow();
			}
			else
			{
				OnHide();
			}
		}
	}
	
	
	protected virtual void UpdateView()
	{
	}
	protected virtual void OnShow()
	{
		// called when view appears
	}
	
	protected virtual void OnHide()
	{
		// called when view dissapear
	}



	
	/// <summary>
	/// Model events are dropped while the component is disabled or hidden. With a 0.5 s window, a
	/// change at 10.2 s after one drawn at 10.0 s is drawn at 10.5 s.
	/// </summary>
	protected void UpdateViewListener()
	{
		if (_isEnable)
		{
			if (_isVisible)
			{
				
				// _time starts at 0, so the first change after Init draws as soon as Time.time
				// exceeds the window.
				if (_time+_preventUpdateViewTime<Time.time)
				{
					_time = Time.time;
					UpdateView();
				}
				else if (!_isPending)
				{
					_isPending = true;
					Invoke("UpdatePendingView", _time+_preventUpdateViewTime-Time.time);
				}
			}	
		}
	}
	
	void UpdatePendingView()
	{
		_isPending = false;
		if (_isEnable && _isVisible)
		{
			_time = Time.time;
			UpdateView();
		}
	}
	

}
