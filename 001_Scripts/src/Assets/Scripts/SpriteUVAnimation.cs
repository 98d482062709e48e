/*
 * Each frame, turns elapsed time into a tile index on a sprite-sheet grid, then scales and offsets
 * the main texture so only that tile shows, looping through every tile.
 */
using UnityEngine;

public class SpriteUVAnimation : MonoBehaviour {
	
	public int uvAnimationTileX = 4;
	public int uvAnimationTileY = 4;
	public float framesPerSecond = 10.0f;
	
	// Update is called once per frame
	void Update () {
		int frameIndex = (int)(Time.time * framesPerSecond);
		frameIndex = frameIndex % (uvAnimationTileX * uvAnimationTileY);
		
		Vector2 size = Vector2.zero;
		size.x = 1.0f / uvAnimationTileX;
		size.y = 1.0f / uvAnimationTileY;
		
		int uIndex = frameIndex % uvAnimationTileX;
		int vIndex = frameIndex / uvAnimationTileX;
		
		Vector2 offset = Vector2.zero;
		offset.x = uIndex * size.x;
		// Rows count from the top: on a 4x4 grid, frame 5 gives tile (1,1) and offset (0.25, 0.5).
		offset.y = 1.0f - size.y - vIndex * size.y;
		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", size);
	}
}
