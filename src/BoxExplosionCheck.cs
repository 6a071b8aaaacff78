/*
 * When a Character enters, sets the z part of the box particle emitter's world velocity: velocityZ
 * while the pivot is playing slide, otherwise 0.
 */
using UnityEngine;

[System.Serializable]
public class BoxExplosionCheck : MonoBehaviour {
    public GameObject characterPivot;
    public ParticleEmitter boxParticleFX;
    public float velocityZ;

    public virtual void OnTriggerEnter (Collider other) {
        if (other.tag == "Character")
        {
            // The velocity is copied, its z is edited, and it is written back, so x and y keep
            // their current values.
            Vector3 velocity = boxParticleFX.worldVelocity;
            if (characterPivot.animation.IsPlaying("slide") == false)
            {
                velocity.z = 0;
            }

            else
            {
                velocity.z = velocityZ;
            }
            boxParticleFX.worldVelocity = velocity;
        }
    }
    public virtual void Main () {}
}
