using UnityEngine;

/// <summary>
/// Pop-up with a title, a text and two buttons, each calling its callback (if any) after hiding it.
/// </summary>
public class WindowAlert : NGUI_ControllerView {

	public UILabel titleLabel;
	public UILabel textLabel;
	public UILabel okLabel;
	public UILabel cancelLabel;

	private EventListener _onOk;
	private EventListener _onCancel;

	public void show (string title, string text, string okText, string cancelText, EventListener onOk, EventListener onCancel) {
		titleLabel.text = title;
		textLabel.text = text;
		okLabel.text = okText;
		cancelLabel.text = cancelText;
		_onOk = onOk;
		_onCancel = onCancel;
		isVisible = true;
	}

	// ********************************************************************
	// --------------------- EVENT TO CONTROLLER --------------------------
	// ********************************************************************
	public void OnOk () {
		isVisible = false;
		if (_onOk != null) {
			_onOk ();
		}
	}

	public void OnCancel () {
		isVisible = false;
		if (_onCancel != null) {
			_onCancel ();
		}
	}
}
