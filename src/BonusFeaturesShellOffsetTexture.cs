/*
 * Scrolls the main texture diagonally, moving both axes by scrollSpeed units per second of game
 * time.
 */
using UnityEngine;

[System.Serializable]
public class BonusFeaturesShellOffsetTexture : MonoBehaviour {
    public float scrollSpeed = 0.5F;
    public virtual void Update (){
        float offset = Time.time * scrollSpeed ;
        renderer.material.mainTextureOffset = new Vector2(offset, offset);
    }
    public virtual void Main () {}
}
