/*
 * While visible, scrolls the shared material diagonally at one fifth of scrollSpeed per second, so
 * 0.5 gives 0.1 units per second. Because sharedMaterial is changed, the texture moves on every
 * renderer that uses it.
 */
using UnityEngine;

[System.Serializable]
public class LaserScope : MonoBehaviour {
    public float scrollSpeed = 0.5F;
    private bool trigger;

	public virtual void OnBecameVisible () {
        trigger = true;
    }

    public virtual void OnBecameInvisible () {
        trigger = false;
    }

	public virtual void Update () {
	if(trigger == true)
	{
        float offset = Time.time / 5 * scrollSpeed;
           renderer.sharedMaterial.mainTextureOffset = new Vector2(offset, offset);
	}
    }
    public virtual void Main () {}
}
