/*
 * Runs the same tile animation as the billboard component, but from global game time, and also
 * scales the texture to one tile. Each frame it then gives this object's material to the billBoard
 * renderer, so both show the same frame.
 */
using UnityEngine;

public class BillBoardManager : MonoBehaviour {
	public Renderer billBoard;
	public int uvAnimationTileX = 24;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10.0f;
	
	float divUVX;
	float divUVY;
	float uvmul;
	Vector2 size;
	
	void Start (){
		
		divUVX = 1.0f / uvAnimationTileX;
		divUVY = 1.0f / uvAnimationTileY;
		
		size = new Vector2(divUVX,divUVY);
	}
	
    void  Update (){
		int tile = Mathf.RoundToInt(Time.time * framesPerSecond);
		
		tile = tile % (uvAnimationTileX * uvAnimationTileY);
		
		float shiftX = tile % uvAnimationTileX;
		
		float shiftY = (float)( tile / uvAnimationTileX );
		
		Vector2 offset = new Vector2(shiftX*size.x, 1.0f - size.y - shiftY * size.y);

		
        renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", size);
		billBoard.material = renderer.material;
    }
}
