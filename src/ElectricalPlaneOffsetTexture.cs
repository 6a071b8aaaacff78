/*
 * Scrolls the main texture vertically at scrollSpeed units per second of game time, with the x
 * offset held at 0.
 */
using UnityEngine;

[System.Serializable]
public class ElectricalPlaneOffsetTexture : MonoBehaviour {
    public float scrollSpeed = 0.5F;
    public virtual void Update (){
        float offset = Time.time * scrollSpeed;
        renderer.material.mainTextureOffset = new Vector2(0, offset);
    }
    public virtual void Main () {}
}
