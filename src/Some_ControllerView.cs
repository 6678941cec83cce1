/*
 * Draws the model's counter with immediate-mode GUI while the view is visible. It reads the model
 * fresh on each OnGUI pass, so the throttled UpdateView override is left empty.
 */
using UnityEngine;

public class Some_ControllerView : ControllerView
{ 
 
 	private Example3 _someManager;
 
 	private Some_Model _mSome;
 
 	protected override void StartControllerView()
 	{
 		Debug.Log("### Some_ControllerView StartControllerView");
 
 		// This direct cast succeeds when Example3 passes itself as manager. Any other manager type
 		// throws InvalidCastException.
 		_someManager = (Example3)_manager;
 		_mSome = (Some_Model)_model;
 		
 	}
	
	protected override void OnShow()
	{
		
	}
	
	protected override void OnHide()
	{
		
	}
	
	protected override void UpdateView()
	{
		
	}
	
	void OnGUI()
	{
		if (!isVisible)
			return;
		
		GUILayout.BeginArea(new Rect(25,Screen.height-100,Screen.width-50,Screen.height-50));
		GUILayout.Label("Some_ControllerView.variable = "+_mSome.variable);
		GUILayout.Label("Esta es una altervativa del modelo que unifica el controlador y la vista en la misma clase. ya que a veces tenemos muchos controladores/vistas con clases muy cortas que se pueden unificar en una unica clase para acelerar el desarrollo");
		GUILayout.EndArea();
	}
}
