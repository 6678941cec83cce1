using UnityEngine;

/// <summary>
/// The view of Example4: a button whose label shows the model's variable.
/// </summary>
public class Some_NGUI_View : NGUI_View
{
	public UILabel label_btn;

	private Some_NGUI_Controller _someController;
	private Some_Model _mSome;

	protected override void StartNGUIView()
	{
		Debug.Log("### Some_NGUI_View StartNGUIView");

		_someController = (Some_NGUI_Controller)_controller;
		_mSome = (Some_Model)_model;

		label_btn.text = "...";
	}

	protected override void UpdateView()
	{
		label_btn.text = "Button "+_mSome.variable.ToString();
	}

	public void OnButton()
	{
		Debug.Log("Some_NGUI_View Button pressed");
	}
}
