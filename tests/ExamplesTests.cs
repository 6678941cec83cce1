/*
 * Drives the example scenes through Play.Scene and Engine, runs simulated time, and checks what
 * each scene draws, puts on its label or logs. It also feeds LanguageData a small key-value text.
 * Each check falls half a second after a tick of the once-per-second counter, so it never lands on
 * a tick.
 */
using UnityEngine;
using Xunit;

public class ExamplesTests
{
	[Fact]
	public void Example3DrawsTheCounterInTheGuiEachSecond()
	{
		Play.Scene("Example3");
		// The check comes half a second in, before the first one-second tick, so the counter still
		// reads 0. Each later 1-second run adds one.
		Engine.Run(0.5f);
		Assert.Contains("Some_ControllerView.variable = 0", Engine.Screen().Split('\n'));
		Engine.Run(1f);
		Assert.Contains("Some_ControllerView.variable = 1", Engine.Screen().Split('\n'));
		Engine.Run(1f);
		Assert.Contains("Some_ControllerView.variable = 2", Engine.Screen().Split('\n'));
	}

	[Fact]
	public void Example4ShowsTheCounterOnTheLabelOfTheViewInItsField()
	{
		Play.Scene("Example4");
		UILabel label = GameObject.Find("Label").GetComponent<UILabel>();
		Engine.Run(0.5f);
		Assert.Equal("...", label.text);
		Engine.Run(1f);
		Assert.Equal("Button 1", label.text);
		Engine.Run(1f);
		Assert.Equal("Button 2", label.text);
		Object.Destroy(GameObject.Find("Some_NGUI_View"));
		Engine.Run(1f);
		Assert.Equal("Button 2", label.text);
	}

	[Fact]
	public void Example5FindsItsViewOnItsOwnObjectAndDrawsTheCounter()
	{
		Play.Scene("Example5");
		Engine.Run(2.5f);
		Assert.Contains("Some_View.variable = 2", Engine.Screen().Split('\n'));
		// A 2.5 s run covers two ticks, so the counter reads 2. The absence of a "has no view"
		// line shows the controller found the view on its own object.
		Assert.False(Play.Logged("has no view"));
	}

	[Fact]
	public void SomeManagerShowsOneCounterInBothViews()
	{
		Play.Scene("SomeManager");
		Engine.Run(3.5f);
		Assert.Contains("Some_View.variable = 3", Engine.Screen().Split('\n'));
		Assert.Equal("Button 3", GameObject.Find("Label").GetComponent<UILabel>().text);
		Assert.False(Play.Logged("EXCEPTION"));
		Assert.False(Play.Logged("ERROR"));
	}

	[Fact]
	public void ControllerWithNoViewLogsIt()
	{
		Engine.LoadScene(() =>
		{
			Example5 manager = Scenes.Make<Example5>("Example5");
			manager.cSome = Scenes.Make<Some_Controller>("Some_Controller");
		});
		Engine.Step();
		Assert.True(Play.Logged("ERROR: Controller Some_Controller has no view"));
	}

	[Fact]
	public void ExampleLanguageDataPrintsHelloFromTheGameFile()
	{
		Play.Scene("ExampleLanguageData");
		Engine.Step();
		Assert.True(Play.Logged("ExampleLanguageData:Hello world"));
	}

	[Fact]
	public void LanguageDataKeepsTheFirstKeyDropsOneSpaceAndSkipsBadLines()
	{
		Engine.LoadScene(() => { });
		// Traced: "a" comes twice, so the first value "one" is kept and a duplicate error is
		// logged. "b:  two spaces" loses only one space after the colon. "c:tight" has none to
		// lose. "d: x: y" and "no colon here" are not stored, so Get hands back the key itself,
		// and for d it logs "doesnt found".
		LanguageData.LoadLanguage(new TextAsset("a: one\na: two\nb:  two spaces\nc:tight\nno colon here\nd: x: y\n"));
		Assert.Equal("one", LanguageData.Get("a"));
		Assert.True(Play.Logged("ERROR: LanguageData warning duplicate key.a"));
		Assert.Equal(" two spaces", LanguageData.Get("b"));
		Assert.Equal("tight", LanguageData.Get("c"));
		Assert.Equal("d", LanguageData.Get("d"));
		Assert.True(Play.Logged("ERROR: LanguageData key.d doesnt found"));
		Assert.Equal("no colon here", LanguageData.Get("no colon here"));
	}
}
