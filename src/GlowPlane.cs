using UnityEngine;

[System.Serializable]
public class GlowPlane : MonoBehaviour {
    private Vector3 pos;
    private Vector3 scale;
    //used to act lighted when out of light
    public float minGlow = 0.2F;
    //Color of the glow
    public Color glowColor = Color.white;
    //reference to the material
    private Material mat;

	public virtual void Start () {
        pos = transform.position;
        scale = transform.localScale;
        mat = renderer.material;
        // Sets the tint once with a fixed light count of 1 (0.1, raised to minGlow), then turns
        // off updates.
        enabled = false;
        int numberOfLights = 1;
        mat.SetColor("_TintColor", glowColor * Mathf.Clamp ((numberOfLights * 0.1F), minGlow, 1)); //sets the color by clamping value between min and max
    }

    public virtual void OnBecameVisible () {
        enabled = true;
    }

    public virtual void OnBecameInvisible (){
        enabled = false;
    }
    public virtual void Main () {}
}
