/*
 * Draws three buttons in the lower half of the screen that call Show(false), Show(true) for an
 * interstitial, and Hide on the assigned AdBanner.
 */
using UnityEngine;

public class TestAdBanner : MonoBehaviour {
	
	public GUISkin guiSking;
	public AdBanner adBanner;
	
	void OnGUI(){
		GUI.skin = guiSking;
		// Starts at mid-height with 10-pixel side margins, so an 800-wide screen gives a 780-wide
		// area.
		GUILayout.BeginArea(new Rect (10, 0.5f*Screen.height, Screen.width-20, 0.5f*Screen.height));
		if (GUILayout.Button ("Show")) {
			adBanner.Show(false);		
		
		}
		
		if (GUILayout.Button ("Show Interstetial")) {
			adBanner.Show(true);		
			
		}
		GUILayout.Space (20);
		if (GUILayout.Button ("Hide")) {
			adBanner.Hide();		
			
		}
		GUILayout.EndArea ();
		
	}
}
