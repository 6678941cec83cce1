/*
 * Builds Example2: a manager with a child controller-view that gets its own UIPanel and a child
 * label, then hands the view to the manager's cNguiSome field.
 */
using UnityEngine;

public static partial class Scenes
{
	// Example2: one NGUI controller-view whose button label counts.
	public static void Example2()
	{
		Example2 manager = Make<Example2>("Example2");
		Some_NGUI_ControllerView view = Make<Some_NGUI_ControllerView>("Some_NGUI_ControllerView", manager.gameObject);
		view.panel = view.gameObject.AddComponent<UIPanel>();
		view.label_btn = Make<UILabel>("Label", view.gameObject);
		manager.cNguiSome = view;
	}
}
