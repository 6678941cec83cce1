using UnityEngine;

public class CameraFade : MonoBehaviour
{
		public Texture2D fadeTexture;								// the texture that will overlay the screen. This can be a black image or a loading graphic
		public int guiDepth = -1000;									// the texture's order in the draw hierarchy: a low number means it renders on top
		private float currentAlpha;							// the texture's alpha value between 0 and 1
		private float currentDuration;
		private float targetAlpha;							// the alpha that is aspired to be reached over time
		/// <summary>
		/// Alpha changes by alphaDifference per currentDuration seconds; for example, fading from 1
		/// to 0 over 5 s changes it by 0.2 per second.
		/// </summary>
		private float alphaDifference;							// alphaDifference = Mathf.Clamp01(currentAlpha - targetAlpha)
		
		public bool fadeIntoScene = true;							// setting this to false will disable the intro fade and leave the screen clear
		public float fadeIntoDuration = 5.0f;
		private int fadeDirection = -1;								// the direction to fade: in = -1 or out = 1
		
		public Color alphaColor = new Color();						// alpha texture par defecte
		Color _defaultAlphaColor=new Color();						// alpha texture per defecte
		
		
		public void FadeIn (float duration, float to) {			//arrives from color fadeTexture
			FadeIn(duration, to, _defaultAlphaColor);
		}

		public void FadeIn (float duration, Color color) {			//arrives from color fadeTexture
			FadeIn(duration, 0.0f, color);
		}

		public void FadeIn (float duration, float to, Color color) {			//arrives from color fadeTexture
			alphaColor = color;
			currentDuration = duration;
			targetAlpha = to;
			// Clamp01 makes this 0 when currentAlpha is already at or below the target, so no fade
			// happens.
			alphaDifference = Mathf.Clamp01 (currentAlpha - targetAlpha);
			
			fadeDirection = -1;
		}
		
		public void FadeIn () {											//Inicia el fadeIn amb durada 1
			FadeIn (1, 0.0f, _defaultAlphaColor);
		}
		
		public void FadeIn (float duration) {							//Inicia el fadeIn
			FadeIn (duration, 0.0f, _defaultAlphaColor);
		}
		
		public void FadeOut (float duration, float toAlphaValue) {	//fades to color fadeTexture
		  	FadeOut(duration,toAlphaValue, _defaultAlphaColor );
		}
		
		public void FadeOut (float duration, float toAlphaValue, Color color) {	//fades to color fadeTexture
			alphaColor = color;
			currentDuration = duration;
			targetAlpha = toAlphaValue;
			alphaDifference = Mathf.Clamp01 (targetAlpha - currentAlpha);
			
			fadeDirection = 1;
		}
		
		/// <summary>
		/// This sets an opaque screen at once and leaves targetAlpha and the colour unchanged.
		/// </summary>
		public void FadeOut () {										//Inicia el fadeOut amb un color per defecte 
			fadeDirection = 1;										//fades to color fadeTexture
			currentAlpha = 1;
		}
		
		public void FadeOut (float duration) {							//Inicia el fadeOut
			FadeOut(duration,1, _defaultAlphaColor );
		}
		
		public void FadeOut (float duration,Color color) {							//Inicia el fadeOut
			FadeOut(duration,1, color );
		}
		
		public void Start (){
			// Keeps the inspector colour so the overloads without a colour argument can go back to
			// it after a coloured fade.
			_defaultAlphaColor = alphaColor;
			if (fadeIntoScene == true)
			{
				currentAlpha = 1;
				FadeIn(fadeIntoDuration);
			}
		}
		
		
		
		/// <summary>
		/// OnGUI can run several times per frame, so the fade steps by deltaTime on the repaint
		/// call alone.
		/// </summary>
		public void OnGUI (){
            // fade out/in the alpha value using a direction, a speed and Time.deltatime to convert the operation to seconds
			if (Event.current.type == EventType.Repaint && ((fadeDirection == -1 && currentAlpha > targetAlpha) || (fadeDirection == 1 && currentAlpha < targetAlpha))) {
				currentAlpha += (fadeDirection * alphaDifference) * (Time.deltaTime/currentDuration);
			 	currentAlpha = Mathf.Clamp01 (fadeDirection == -1 ? Mathf.Clamp (currentAlpha, targetAlpha, 1) : Mathf.Clamp (currentAlpha, 0, targetAlpha));
 			}
			
			// only draw the texture when the alpha value is greater than 0
			if (currentAlpha > 0) {
				alphaColor.a = currentAlpha;
				GUI.color = alphaColor;
				GUI.depth = guiDepth;
				// The rectangle is drawn 20 pixels larger than the screen so it covers the whole
				// screen; the texture is drawn once over it.
				GUI.DrawTextureWithTexCoords(new Rect(0, 0, Screen.width+20, Screen.height+20), fadeTexture, new Rect(0,0,1,1));
			}
		}
		
		
}
