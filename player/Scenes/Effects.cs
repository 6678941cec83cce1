/*
 * Builds the effects scene: each billboard component gets a Renderer on its own object, while the
 * manager also points at a second, separate Renderer object. The strip's object carries a camera
 * and a GUITexture, and the fade gets a one-pixel texture.
 */
using UnityEngine;

public static partial class Scenes
{
	// Effects: animated billboards, a rolling counter, a number strip and a screen fade.
	public static void Effects()
	{
		Make<BillBoard>("BillBoard").gameObject.AddComponent<Renderer>();
		Make<BillBoardHorizontal>("BillBoardHorizontal").gameObject.AddComponent<Renderer>();
		BillBoardManager manager = Make<BillBoardManager>("BillBoardManager");
		manager.gameObject.AddComponent<Renderer>();
		// The managed billboard is a root object of its own, not a child of the manager.
		manager.billBoard = Make<Renderer>("ManagedBillBoard");
		Make<BillBoardCounter>("BillBoardCounter").gameObject.AddComponent<Renderer>();

		CameraTexture strip = Make<CameraTexture>("CameraTexture");
		strip.gameObject.AddComponent<Camera>();
		strip.myGuiTexture = strip.gameObject.AddComponent<GUITexture>();
		// Placed 10 pixels from the left at y 0, 40 wide and 400 tall.
		strip.myGuiTexture.pixelInset = new Rect(10, 0, 40, 400);
		strip.spiningEffect = true;

		Make<CameraFade>("CameraFade").fadeTexture = new Texture2D(1, 1) { name = "black" };
	}
}
