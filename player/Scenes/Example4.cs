using UnityEngine;

public static partial class Scenes
{
	// Example4: an NGUI controller whose view (its inspector field) shows the counter on a button label.
	public static void Example4()
	{
		Example4 manager = Make<Example4>("Example4");
		manager.cNguiSome = Make<Some_NGUI_Controller>("Some_NGUI_Controller", manager.gameObject);
		Some_NGUI_View view = Make<Some_NGUI_View>("Some_NGUI_View", manager.gameObject);
		view.panel = view.gameObject.AddComponent<UIPanel>();
		view.label_btn = Make<UILabel>("Label", view.gameObject);
		manager.cNguiSome.view = view;
	}
}
