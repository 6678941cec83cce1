using UnityEngine;

public static partial class Scenes
{
	// Example3: one controller-view that draws the model's counter in the GUI.
	public static void Example3()
	{
		Example3 manager = Make<Example3>("Example3");
		manager.cvSome = Make<Some_ControllerView>("Some_ControllerView", manager.gameObject);
	}
}
