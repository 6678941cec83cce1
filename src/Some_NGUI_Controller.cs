using UnityEngine;

///<summary>
/// Use this class if you want ot link this controller class with the Some_NGUI_View, please be awared is the same nomenclature &lt;Keyword&gt;_View and &lt;Keyword&gt;_Controller
///</summary>
///<example>
///public class Some_NGUI_View : NGUI_View
///{
/// 
///	public UILabel label_btn;
/// 
///	private Some_Controller _someController;
///	private Some_Model _mSome;
/// 
///	protected override void StartNGUIView()
///	{
///		Debug.Log("### StartNGUIView StartController");
/// 
///		_someController = (Some_Controller)_controller;
///		_mSome = (Some_Model)_model;
///		
///		label_btn.text = "...";
/// 
///	}
///	protected override void UpdateView()
///	{
///		label_btn.text = "Button "+_mSome.variable.ToString();
///	}
///
///	public void OnButton()
///	{
///		Debug.Log("Some_NGUI_View Button pressed");
///	}
/// }
///</example>
public class Some_NGUI_Controller : Controller
{
	private Example4 _someManager; //Used for pass params between class, if you need control the class Game is better to make a static class...
	
	private Some_NGUI_View _vnSome; // view of the Model
	
	private Some_Model _mSome; // Model
	
	protected override void StartController()
	{
		Debug.Log("### Some_NGUI_Controller StartController");
		
		_someManager = _manager as Example4;
		_mSome = (Some_Model)_model;
		_vnSome = (Some_NGUI_View)view;
		
	}
	

	
	/// <summary>
	/// Meant as an NGUI button callback; it only logs.
	/// </summary>
	public void OnButton()
	{
		Debug.Log("Some_NGUI_Controller:Button pressed");
	}
}
