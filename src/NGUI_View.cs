using UnityEngine;

///<summary>
/// This is the NGUI_View class. For NGUI_View (a controller and a view of the NGUI framework) only. 
/// 
/// Please override the method StartNGUIView instead of StartView because the StartView method is used for this class pattern. 
/// Only change the StartNGUIView
/// 
/// <a href="http://www.tasharen.com/forum/index.php?topic=4487.0" > MVC documentation </a>
///</summary>
///<example> 
///public class YourMVC_NGUI_Controller : NGUI_View
///{ 
///	public void OnMemu_Button_1() 
///	{  
///		Debug.Log("Changing view..."); 
///		_m.WindowChange(1); // listening for the event to change the visiblity of the menu.
///	}
/// }
/// </example>
public class NGUI_View:View
{
	/// <summary>
	/// Must be assigned in the inspector; every visibility change writes its alpha.
	/// </summary>
	public UIPanel panel;

	// Start is called when all the elements are intiaizlied
	protected override void StartView()
	{
		
		if (isVisible)
		{
			panel.alpha = 1;
		}
		else
		{
			panel.alpha = 0;
		}
		
		StartNGUIView();
	}
	
	/// <summary>
	/// Refreshes content first so the panel is not shown with stale values.
	/// </summary>
	protected override void OnShow()
	{
		UpdateView();
		panel.alpha = 1;	
	}
	
	protected override void OnHide()
	{
		panel.alpha = 0;
	}
	
	// Start is called when all the elements are intiaizlied
	protected virtual void StartNGUIView()
	{
		Debug.LogError("NGUI_View "+this.name+": Please override StartNGUIView method"); // It is better to throw an Error
	}

}
