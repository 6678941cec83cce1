using UnityEngine;


///<summary>
/// This is the View class of MVC, watch the example below.
/// For View only, please set as MonoBahaviour for configuration on the inspector.
/// 
/// Please override the StartView and UpdateView methods.
/// 
/// <a href="http://www.tasharen.com/forum/index.php?topic=4487.0" > MVC documentation </a>
///</summary>
/// <example>
///public class View_Some : View
///{
/// 
///	private Some_Controller _someController;
///	private Some_Model _mSome;
/// 
///	protected override void StartView()
///	{
///		Debug.Log("### Some_View StartView");
///		_someController = (Some_Controller)_controller;
///		_mSome = (Some_Model)_model;
///	}
///	
///	protected override void UpdateView()
///	{
///		// here you should updateView
///	}
/// }
/// </example>
public class View:MonoBehaviour
{
	public bool visibleOnAwake = true;
	
	protected Controller _controller;
	protected Model _model;
	
	private bool _isVisible;
	
	/// <summary>
	/// Visibility is reset to visibleOnAwake on every Init; the model subscription is swapped so a
	/// view is subscribed to one model only.
	/// </summary>
	public void Init(Controller controller, Model model)
	{
		
		_isVisible = visibleOnAwake;
		
		_controller = controller;
		
		// Unsubscribing the previous model keeps a reinitialised view from getting events from
		// both models.
		if (_model != null)
		{
			_model.Event_Changed	-= this.UpdateViewListener;
		}
		
		_model = model;
		
		if( _model== null )
		{
			Debug.LogError("View "+this.name+" has no model");
		}
		else
		{
			_model.Event_Changed	+= UpdateViewListener;
		}
		
		if (MVC.debug)
		{
			Debug.Log("@@@View."+this.name+".Init("+(controller == null ? "null" : controller.name)+","+(model == null ? "null" : model.GetType().ToString())+")");
		}
		
		StartView();
	}
	
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="View"/> is visible.
	/// </summary>
	/// <value><c>true</c> if is visible; otherwise, <c>false</c>.</value>
	public bool isVisible 
	{
		get
		{
			return _isVisible;
		}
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
	
	protected virtual void StartView()
	{
		Debug.LogError("View "+this.name+": Please override StartView method"); // It is better to throw an Error
	}
	
	protected virtual void UpdateView()
	{
	}
	
	protected virtual void OnShow()
	{
		// called when is set visible
	}
	
	protected virtual void OnHide()
	{
		// called when is seted invisible
	}
	
	// A destroyed view stops listening to a model that lives on.
	void OnDestroy()
	{
		if (_model != null)
		{
			_model.Event_Changed	-= this.UpdateViewListener;
		}
	}
	
	// This is an internal method called when the model throw an event. Please do not override this method.
	private void UpdateViewListener()
	{
		UpdateView();	
	}
}
