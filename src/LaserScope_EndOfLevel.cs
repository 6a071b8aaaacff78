/*
 * While visible, scrolls the main texture along x and the _NoiseTex texture the opposite way, and
 * sets both textures' scales every frame.
 */
using UnityEngine;

[System.Serializable]
public class LaserScope_EndOfLevel : MonoBehaviour {
    public float scrollSpeed = 0.5F;
    public float noiseSize = 1F;
    private float aniDir = 1F;
    private bool trigger;

    public virtual void OnBecameVisible () {
        trigger = true;
    }

    public virtual void OnBecameInvisible () {
        trigger = false;
    }

	public virtual void Update () {
        if (trigger == true)
        {
            Vector2 mainOffset = renderer.material.mainTextureOffset;
            // The main offset builds up frame by frame, so it pauses while the object is
            // invisible. The noise offset comes from Time.time, so it jumps ahead when the object
            // becomes visible again.
            mainOffset.x = renderer.material.mainTextureOffset.x + Time.deltaTime * aniDir * scrollSpeed;
            renderer.material.mainTextureOffset = mainOffset;
            renderer.material.SetTextureOffset("_NoiseTex", new Vector2(-Time.time * aniDir * scrollSpeed, 0));
            Vector2 mainScale = renderer.material.mainTextureScale;
            mainScale.x = 0.1F;
            renderer.material.mainTextureScale = mainScale;
            // A noiseSize of 1 gives a noise scale of (0.1, 1), matching the main texture's x
            // scale of 0.1.
            renderer.material.SetTextureScale("_NoiseTex", new Vector2(0.1F * noiseSize, noiseSize));
        }
    }
    public virtual void Main () {}
}
