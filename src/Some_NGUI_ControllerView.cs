/*
 * Shows a placeholder at start, then writes the model's counter into an NGUI label each time the
 * throttled model-change update runs.
 */
using UnityEngine;

public class Some_NGUI_ControllerView : NGUI_ControllerView
{ 
 
 	public UILabel label_btn;
 
 	private Example2 _someManager;
 
 	private Some_Model _mSome;
 
 	protected override void StartControllerView()
 	{
 		Debug.Log("### StartControllerView StartController");
 
 		_someManager = (Example2)_manager;
 		_mSome = (Some_Model)_model;
		
 		label_btn.text = "...";
 		
 	}
	
	protected override void UpdateView()
	{
	
		label_btn.text = "Button "+_mSome.variable.ToString();
	}


	public void OnButton()
	{
		Debug.Log("Some_NGUI_ControllerView Button pressed");
	}
}
