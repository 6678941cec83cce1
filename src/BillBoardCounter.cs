/*
 * Shows one digit by sliding the main texture's vertical offset, where each digit takes a tenth of
 * the texture height and numColor picks the horizontal column. Setting num stores a target offset
 * and marks it pending. Update then jumps to that target, or, with animate on, slides toward it at
 * speed per second and snaps to it once it passes. Reset needs Awake to have run first, because it
 * uses the cached material.
 */
using UnityEngine;

public class BillBoardCounter : MonoBehaviour {
	
	public int initialValue;
	public bool animate = true;
	public float speed = .1f;
	public int numColor;
	float _uColor;
	float _lookValue;
	
	Vector2 _offset ;
	float _currentTime;
	
	int _num;
	int _oldNum;
	public float framesPerSecond = 20.0f;
	
	Material _material;
	Renderer _renderer;
	
	
	void Awake(){
		_renderer = renderer;
		_material = renderer.material;
		_uColor = numColor * .1f;
	}
	
	public int num{
		get{
			return _num;
		}
		set{
			_oldNum = -1;
			// Digit 3 gives a target of .9 - .3 = 0.6.
			_lookValue = .9f - value * .1f;
			_num = value;
		}
	}
	
	public bool visible{
		get{
			return _renderer.enabled;
		}
		set{
			_renderer.enabled = value;
		}
	}
	
	void Start (){
	}
	
	void Update (){
		if (_num != _oldNum){
			if (animate){
				bool forward = _offset.y < _lookValue;
				if (forward){
					_offset.y += speed * Time.deltaTime;
				}else{
					_offset.y -= speed * Time.deltaTime;
				}
				if (forward){
					if (_offset.y > _lookValue){
						_offset.y = _lookValue;
						_oldNum = _num;
					}
				}else{
					if (_offset.y < _lookValue){
						_offset.y = _lookValue;
						_oldNum = _num;
					}
				}
   				_material.SetTextureOffset("_MainTex", _offset);
			}else{
				_offset.y = _lookValue;
				_oldNum = _num;
				_material.SetTextureOffset("_MainTex", _offset);
			}
		}
    }
	
	public void Reset (){
		_currentTime = 0;
		_offset = new Vector2(_uColor,.9f-initialValue*.1f);
		_material.SetTextureOffset("_MainTex", _offset);
		_oldNum = initialValue;
		num = initialValue;
	}
}
