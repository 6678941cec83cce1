/*
 * Slides a GUI texture vertically to show one of images rows spaced lineSpace pixels apart, and
 * shows or hides it together with this camera. Start saves the inset's original rectangle, and
 * Reset returns to row 0. Setting num clamps it to 0 through images-1. When the value changes, the
 * setter makes the camera visible, then either moves the inset at once or, with spiningEffect,
 * restarts the timer that Update eases with.
 */
using UnityEngine;

public class CameraTexture : MonoBehaviour {
	
	public GUITexture myGuiTexture;
	public bool spiningEffect;
	public bool spiningEffemyParticleSystemct = true;
	public float speed = 0.5f;
	public int images = 10;
	public float lineSpace = 40;
	float _ypos;
	int _num;
	float _time;
	float _height;
	float _width;
	float _x;
	
	void Start () {
		_height = -myGuiTexture.pixelInset.height;
		_width =  myGuiTexture.pixelInset.width;
		_x =  myGuiTexture.pixelInset.x;
		_ypos = _height;
		Reset ();
	}
	
	public void Reset (){
		_num = 0;
		_ypos = _height;
		_time = 1;
		myGuiTexture.pixelInset = new Rect(_x,_ypos,_width,-_height);
	}
	
	public int num {
		get {
			return _num;
		}
		set {
			int newNum = Mathf.Clamp(value,0,images-1);
			if (_num != newNum){
				if (visible == false){
					visible = true;
				}
				_num = newNum;
				// An inset 100 pixels high gives _height -100, so row 2 with lineSpace 40 sits at
				// y = -20.
				_ypos = _height + _num * lineSpace;
				if (spiningEffect){
					_time = 0;
				}else{
					myGuiTexture.pixelInset = new Rect(_x,_ypos,_width,-_height);
				}
			}
		}
	}
	
	public bool visible{
		get{
			return camera.enabled;
		}
		set{
			if (value == true && _num < 0){
				
				return;
				
			}
			
			
			myGuiTexture.enabled = value;
			camera.enabled = value;
		}
	}
	
	
	void Update () {
		if (spiningEffect){
			if (_time < 1){
				_time +=Time.deltaTime * speed;
				float n = Mathf.Lerp(myGuiTexture.pixelInset.y, _ypos, _time);
				myGuiTexture.pixelInset = new Rect(_x, n ,_width ,-_height);
			}
		}
	}
}
