/*
 * Each frame, plays the light falloff animation and destroys the explosion object once the light's
 * intensity is exactly 0.
 */
using UnityEngine;

[System.Serializable]
public class Explosion : MonoBehaviour {
    public Light explosionLight;
    public GameObject explosion;

	public virtual void Update () {
        explosionLight.animation.Play("LigtExplosionBoxFaloff");
        if (explosionLight.intensity == 0)
            DestroyObject(explosion);
    }
    public virtual void Main () {}
}
