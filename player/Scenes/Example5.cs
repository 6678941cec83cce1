using UnityEngine;

public static partial class Scenes
{
	// Example5: a controller with its view on the same object; the view draws the counter in the GUI.
	public static void Example5()
	{
		Example5 manager = Make<Example5>("Example5");
		manager.cSome = Make<Some_Controller>("Some_Controller", manager.gameObject);
		manager.cSome.gameObject.AddComponent<Some_View>();
	}
}
