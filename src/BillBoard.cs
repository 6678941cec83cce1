/*
 * Animates a sprite sheet on this object's material by moving the main texture offset from tile to
 * tile. Start works out one tile's size from the grid counts and shows the first tile. Update adds
 * frame time to its own clock and picks the tile from elapsed time times framesPerSecond.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour {
	public int uvAnimationTileX = 24;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10.0f;
	
	float divUVX;
	float divUVY;
	float uvmul;
	Vector2 size;
	float _currentTime;
	void Start (){
		
		divUVX = 1.0f / uvAnimationTileX;
		divUVY = 1.0f / uvAnimationTileY;
		
		size = new Vector2(divUVX,divUVY);
 		_currentTime = 0;
		
		int tile = Mathf.RoundToInt(_currentTime * framesPerSecond);
		
		tile = tile % (uvAnimationTileX * uvAnimationTileY);
		
		float shiftX = tile % uvAnimationTileX;
		
		float shiftY = (float)( tile / uvAnimationTileX );
		
		Vector2 offset = new Vector2(shiftX*size.x, 1.0f - size.y - shiftY * size.y);
		renderer.material.SetTextureOffset("_MainTex", offset);
		
	}
	
    void  Update (){
		
 		_currentTime += Time.deltaTime;
		
		int tile = Mathf.RoundToInt(_currentTime * framesPerSecond);
		
		// The modulo wraps the frame count into the grid: with 24 by 1 tiles at 10 fps, 2.5
		// seconds gives tile 25, which becomes tile 1.
		tile = tile % (uvAnimationTileX * uvAnimationTileY);
		
		float shiftX = tile % uvAnimationTileX;
		
		float shiftY = (float)( tile / uvAnimationTileX );
		
		Vector2 offset = new Vector2(shiftX*size.x, 1.0f - size.y - shiftY * size.y);
		renderer.material.SetTextureOffset("_MainTex", offset);
		
    }
}
