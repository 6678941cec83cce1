/*
 * Tests the sound and effect components in the Sound and Effects scenes by stepping the engine for
 * set times and checking clips, volumes, texture offsets and drawn alpha. The timed runs bracket
 * each delay or fade between a value just before it ends and one just after. The helpers look
 * objects up by name on every call because emitters appear and disappear during a test. FadeAlpha
 * reads the last frame from the text that Engine.Screen returns.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class SoundEffectsTests
{
	static AudioSource Emitter()
	{
		GameObject go = GameObject.Find("SoundEmitter(Clone)");
		// Returns null once the emitter object is gone, which is how the tests see that a clip has
		// finished.
		return go == null ? null : go.GetComponent<AudioSource>();
	}

	static AudioSource Source(string name)
	{
		return GameObject.Find(name).GetComponent<AudioSource>();
	}

	static Vector2 Offset(string name)
	{
		return GameObject.Find(name).GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
	}

	// The alpha CameraFade drew in the last frame, or 0 when it drew nothing.
	static float FadeAlpha()
	{
		foreach (string line in Engine.Screen().Split('\n'))
		{
			// Substring(21) skips the 21-character prefix, and TrimEnd drops the closing bracket.
			// The invariant culture makes the decimal point parse the same on every machine.
			if (line.StartsWith("[texture black alpha ")) return float.Parse(line.Substring(21).TrimEnd(']'), CultureInfo.InvariantCulture);
		}
		return 0;
	}

	[Fact]
	public void SoundControllerPlaysANamedClipThroughAnEmitterThatGoesWhenDone()
	{
		Play.Scene("Sound");
		Engine.Send("SoundController", "Play", "shot");
		Engine.Step();
		Assert.True(Emitter().isPlaying);
		// The name "shot" picks one of two clips, so the test accepts either.
		Assert.Contains(Emitter().clip.name, new[] { "shot1", "shot2" });
		Engine.Run(0.6f);
		Assert.Null(Emitter());
	}

	[Fact]
	public void SoundControllerRefusesUnknownNamesAndIndicesAndWaitsTheDelay()
	{
		Play.Scene("Sound");
		SoundController sound = GameObject.Find("SoundController").GetComponent<SoundController>();
		Engine.Step();
		Assert.False(sound.Play("nothing"));
		Assert.True(Play.Logged("ERROR: ((.))SoundControllerSoundController:No audio %nothing%"));
		// Indices 4 and -1 are refused, while index 3 is accepted further down.
		Assert.False(sound.Play(4));
		Assert.False(sound.Play(-1));
		Engine.Run(0.5f);
		Assert.Null(Emitter());
		Assert.True(sound.Play("click"));
		Engine.Step();
		Assert.Equal("click", Emitter().clip.name);
		Engine.Run(0.5f);
		// The call returns true at once, but the bell starts only after 0.9 to 1.1 seconds. By 0.9
		// seconds the click emitter has also gone.
		Assert.True(sound.Play(3));
		Engine.Run(0.9f);
		Assert.Null(Emitter());
		Engine.Run(0.2f);
		Assert.Equal("bell", Emitter().clip.name);
	}

	[Fact]
	public void Sound2DControllerPlaysOnItsChannelsInTurnAfterTheDelay()
	{
		Play.Scene("Sound");
		Sound2DController sound = GameObject.Find("Sound2DController").GetComponent<Sound2DController>();
		Engine.Step();
		Engine.Send("Sound2DController", "Play", "step");
		// Plays alternate between channels, so the first goes to Channel1 and the next to
		// Channel2.
		Assert.True(Source("Channel1").isPlaying);
		sound.Play("step");
		Assert.True(Source("Channel2").isPlaying);
		Engine.Run(0.5f);
		// "door" starts between 0.4 and 0.6 seconds later, on Channel1 again because the channels
		// alternate.
		Assert.True(sound.Play("door"));
		Engine.Run(0.4f);
		Assert.False(Source("Channel1").isPlaying);
		Engine.Run(0.2f);
		Assert.Equal("door", Source("Channel1").clip.name);
		Assert.True(Source("Channel1").isPlaying);
		Assert.True(sound.Play("step", 1f));
		Engine.Run(0.9f);
		Assert.False(Source("Channel2").isPlaying);
		Engine.Run(0.2f);
		Assert.True(Source("Channel2").isPlaying);
		Assert.False(sound.Play("nothing", 1f));
		Assert.True(Play.Logged("ERROR: ((.))Sound2DController->SoundController:No audio %nothing%"));
		// The volume arrives as the string "0" and is applied to the next play. SetVol(1) then
		// restores full volume on the other channel.
		Engine.Send("Sound2DController", "SetVol", "0");
		sound.Play("step");
		Assert.Equal(0f, Source("Channel1").volume);
		sound.SetVol(1);
		sound.Play("step");
		Assert.Equal(1f, Source("Channel2").volume);
	}

	[Fact]
	public void MusicFadesInOnStartAndOutOnStop()
	{
		Play.Scene("Sound");
		AudioSource music = Source("MusicController");
		Engine.Run(0.2f);
		Assert.True(music.isPlaying);
		// At 0.2 seconds the fade-in is partway, and by 0.6 seconds it reaches full volume.
		Assert.InRange(music.volume, 0.3f, 0.5f);
		Engine.Run(0.4f);
		Assert.Equal(1f, music.volume);
		Engine.Send("MusicController", "Stop", null);
		Engine.Run(0.2f);
		Assert.True(music.isPlaying);
		Assert.InRange(music.volume, 0.5f, 0.7f);
		Engine.Run(0.4f);
		Assert.Equal(0f, music.volume);
		Assert.False(music.isPlaying);
		// A Stop that cuts into a fade, followed by Play, must still end playing at full volume.
		Engine.Send("MusicController", "Play", null);
		Engine.Run(0.6f);
		Engine.Send("MusicController", "Stop", null);
		Engine.Run(0.2f);
		Engine.Send("MusicController", "Play", null);
		Engine.Run(0.6f);
		Assert.True(music.isPlaying);
		Assert.Equal(1f, music.volume);
	}

	[Fact]
	public void BillBoardsMoveTheirOffsetsAndTheManagerSharesItsMaterial()
	{
		Play.Scene("Effects");
		Engine.Run(0.5f);
		// Offsets after 0.5 seconds: 5/24 for the frame strip and 0.5 for the horizontal one. A
		// further 2.4 seconds brings the strip back to the same offset.
		Assert.Equal(5f / 24, Offset("BillBoard").x, 3);
		Assert.Equal(0.5f, Offset("BillBoardHorizontal").x, 3);
		Renderer manager = GameObject.Find("BillBoardManager").GetComponent<Renderer>();
		// The managed billboard uses the manager's material object, so its offset is the manager's
		// offset.
		Assert.Same(manager.material, GameObject.Find("ManagedBillBoard").GetComponent<Renderer>().material);
		Assert.Equal(1f / 24, manager.material.GetTextureScale("_MainTex").x, 3);
		Engine.Run(2.4f);
		Assert.Equal(5f / 24, Offset("BillBoard").x, 3);
		Assert.Equal(5f / 24, Offset("ManagedBillBoard").x, 3);
	}

	[Fact]
	public void BillBoardCounterRollsToItsNumberEitherWay()
	{
		Play.Scene("Effects");
		BillBoardCounter counter = GameObject.Find("BillBoardCounter").GetComponent<BillBoardCounter>();
		Engine.Step();
		counter.num = 3;
		Engine.Run(3f);
		Assert.Equal(0.3f, Offset("BillBoardCounter").y, 2);
		Engine.Run(3.1f);
		// At 3 seconds the counter is still rolling near 0.3, and after 3.1 more it rests at 0.6.
		// Setting 5 then rolls to 0.4.
		Assert.Equal(0.6f, Offset("BillBoardCounter").y, 5);
		counter.num = 5;
		Engine.Run(2.1f);
		Assert.Equal(0.4f, Offset("BillBoardCounter").y, 5);
		// With animation off, setting 0 jumps straight to 0.9 in a single step.
		counter.animate = false;
		counter.num = 0;
		Engine.Step();
		Assert.Equal(0.9f, Offset("BillBoardCounter").y, 5);
	}

	[Fact]
	public void CameraTextureMovesItsStripToTheClampedNumber()
	{
		Play.Scene("Effects");
		CameraTexture strip = GameObject.Find("CameraTexture").GetComponent<CameraTexture>();
		GUITexture texture = strip.myGuiTexture;
		Engine.Step();
		Assert.Equal(-400, texture.pixelInset.y);
		strip.visible = false;
		strip.num = 15;
		// Setting visible false does not disable the texture or the camera right away.
		Assert.True(texture.enabled && strip.camera.enabled);
		Engine.Run(0.1f);
		Assert.InRange(texture.pixelInset.y, -399, -100);
		Engine.Run(2f);
		// After the spin, 15 settles at -40.
		Assert.Equal(-40, texture.pixelInset.y, 3);
		strip.spiningEffect = false;
		// With spinning off, -2 applies at once and resets the inset to -400 with height 400.
		strip.num = -2;
		Assert.Equal(-400, texture.pixelInset.y);
		Assert.Equal(400, texture.pixelInset.height);
		strip.num = 3;
		strip.Reset();
		Assert.Equal(-400, texture.pixelInset.y);
	}

	[Fact]
	public void CameraFadeFadesInOnStartAndReachesTheAlphaItIsAsked()
	{
		Play.Scene("Effects");
		CameraFade fade = GameObject.Find("CameraFade").GetComponent<CameraFade>();
		Engine.Run(0.5f);
		// The fade draws no tiled texture. Its alpha is 0.9 at 0.5 seconds and reaches 0 by 5.1
		// seconds.
		Assert.DoesNotContain(" tiled ", Engine.Screen());
		Assert.Equal(0.9f, FadeAlpha(), 2);
		Engine.Run(4.6f);
		Assert.Equal(0f, FadeAlpha());
		// Fading out over "2" seconds gives 0.5 halfway and full alpha after it.
		Engine.Send("CameraFade", "FadeOut", "2");
		Engine.Run(1f);
		Assert.Equal(0.5f, FadeAlpha(), 2);
		Engine.Run(1.1f);
		Assert.Equal(1f, FadeAlpha());
		// The second argument is the alpha the fade-in stops at, 0.25 here rather than 0.
		fade.FadeIn(1, 0.25f);
		Engine.Run(1.1f);
		Assert.Equal(0.25f, FadeAlpha());
		fade.FadeIn(0.5f);
		Engine.Run(0.6f);
		Assert.Equal(0f, FadeAlpha());
		// With no duration, the fade-out reaches full alpha within one step.
		fade.FadeOut();
		Engine.Step();
		Assert.Equal(1f, FadeAlpha());
	}
}
