using UnityEngine;

/// <summary>
/// The view of Example5: draws the model's variable every OnGUI, as Some_ControllerView does.
/// </summary>
public class Some_View : View
{
	private Some_Model _mSome;

	protected override void StartView()
	{
		Debug.Log("### Some_View StartView");
		_mSome = (Some_Model)_model;
	}

	void OnGUI()
	{
		if (!isVisible)
			return;

		GUILayout.BeginArea(new Rect(25,Screen.height-100,Screen.width-50,Screen.height-50));
		GUILayout.Label("Some_View.variable = "+_mSome.variable);
		GUILayout.EndArea();
	}
}
