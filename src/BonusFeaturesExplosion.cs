/*
 * When a Character-tagged collider enters, spawns the explosion at the position and rotation of
 * explosionBonusFeature, then destroys that object, which need not be this one.
 */
using UnityEngine;

[System.Serializable]
public class BonusFeaturesExplosion : MonoBehaviour {
    public Transform explosionPrefab;
    public GameObject explosionBonusFeature;

    private bool canLight;

    public virtual void OnTriggerEnter (Collider other) {
        if (other.tag == "Character")
        {
            Instantiate(explosionPrefab, explosionBonusFeature.transform.position, explosionBonusFeature.transform.rotation);
            Destroy(explosionBonusFeature);
        }
    }
    public virtual void Main () {}
}
