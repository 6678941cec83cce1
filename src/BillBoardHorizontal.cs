/*
 * Scrolls the main texture sideways by speed texture widths per second, holding the vertical
 * offset at 1.
 */
using UnityEngine;

public class BillBoardHorizontal : MonoBehaviour {
	public float speed = 1;
	float _uIndex;
    void  Update (){
		
 		_uIndex += speed * Time.deltaTime;
		
        Vector2 offset = new Vector2(_uIndex, 1);
        renderer.material.SetTextureOffset("_MainTex", offset);
		
    }
}
