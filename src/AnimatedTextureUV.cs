/*
 * Plays a sprite-sheet animation by choosing one tile of a uvAnimationTileX by uvAnimationTileY
 * grid from elapsed time, then moving and scaling the material's main texture onto that tile.
 */
using UnityEngine;

[System.Serializable]
public class AnimatedTextureUV : MonoBehaviour {

	public int uvAnimationTileX = 4;
	public int uvAnimationTileY = 1;
	public int framesPerSecond = 5;


 	public AnimatedTextureUV()
	{
	}

	public void Update()
	{
	    var index = (int)(Time.time * framesPerSecond);
	    index = index % (uvAnimationTileX * uvAnimationTileY);
	    Vector2 uv = new Vector2( 1.0f / uvAnimationTileX,
	                      1.0f / uvAnimationTileY);
	    var current = index % uvAnimationTileX;
	    var nextline = index / uvAnimationTileX;
	    // Rows count down from the top: with a 4x2 grid, frame 5 gives column 1 and row 1, so the
	    // offset is (0.25, 0).
	    Vector2 uvOffset = new Vector2 (current * uv.x,
		            1 - uv.y - nextline * uv.y);
	    renderer.material.SetTextureOffset ("_MainTex", uvOffset);
	    renderer.material.SetTextureScale ("_MainTex", uv);
	}

	public void Main()
	{
	}
}
