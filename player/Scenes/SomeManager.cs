using UnityEngine;

public static partial class Scenes
{
	// SomeManager: two controllers on one model, one view in the GUI and one on an NGUI label.
	public static void SomeManager()
	{
		SomeManager manager = Make<SomeManager>("SomeManager");
		manager.c_some = Make<Some_Controller>("Some_Controller", manager.gameObject);
		manager.c_some.view = Make<Some_View>("Some_View", manager.gameObject);
		manager.c_NguiSome = Make<Some_NGUI_Controller>("Some_NGUI_Controller", manager.gameObject);
		Some_NGUI_View view = Make<Some_NGUI_View>("Some_NGUI_View", manager.gameObject);
		view.panel = view.gameObject.AddComponent<UIPanel>();
		view.label_btn = Make<UILabel>("Label", view.gameObject);
		manager.c_NguiSome.view = view;
	}
}
