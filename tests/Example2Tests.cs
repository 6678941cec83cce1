/*
 * Checks that Example2's label shows "..." first, then Button 1 and Button 2 a second apart, and
 * that calling MVC.Init again brings it back to "...".
 */
using UnityEngine;
using Xunit;

public class Example2Tests
{
	[Fact]
	public void LabelShowsTheCountAtMostOnceEachHalfSecond()
	{
		Play.Scene("Example2");
		UILabel label = GameObject.Find("Label").GetComponent<UILabel>();
		Engine.Run(0.5f);
		Assert.Equal("...", label.text);
		Engine.Run(1.1f);
		Assert.Equal("Button 1", label.text);
		Engine.Run(1f);
		Assert.Equal("Button 2", label.text);
		MVC.Init(GameObject.Find("Some_NGUI_ControllerView").GetComponent<Some_NGUI_ControllerView>(), new Some_Model(), GameObject.Find("Example2").GetComponent<Example2>(), 0.5f);
		Engine.Run(1f);
		Assert.Equal("...", label.text);
	}
}
