/*
 * Plays a sprite-sheet animation on this renderer's main texture while the object is visible. It
 * steps through a uvAnimationTileX by uvAnimationTileY grid of tiles at framesPerSecond.
 */
using UnityEngine;

[System.Serializable]
public class AnimateElectricTexture : MonoBehaviour {
    public int uvAnimationTileX = 24;
    public int uvAnimationTileY = 1;
    public float framesPerSecond = 10.0f;
    public bool canAnimate;

	public virtual void Update () {
        // The frame comes from game time. With 10 fps, 24 by 1 tiles and Time.time 3.45, the index
        // is 34, which wraps to 10, giving u offset 10/24.
        int index = (int)(Time.time * framesPerSecond);
        // repeat when exhausting all frames
        index = index % (uvAnimationTileX * uvAnimationTileY);
        
        // Size of every tile
        Vector2 size = new Vector2(1f / uvAnimationTileX, 1f / uvAnimationTileY);
        
        // split into horizontal and vertical index
        int uIndex = index % uvAnimationTileX;
        int vIndex = index / uvAnimationTileX;
        
        // Rows count from the top, so row 0 gets v offset 1 minus one tile height. With a single
        // row that is 0.
        Vector2 offset = new Vector2(uIndex * size.x, 1f - size.y - vIndex * size.y);
        
    if (canAnimate == true)
    {
        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", size);
    }
    }

    public virtual void OnBecameVisible () {
        canAnimate = true;
    }
    public virtual void OnBecameInvisible () {
        canAnimate = false;
    }

    public virtual void Main () {}
}
