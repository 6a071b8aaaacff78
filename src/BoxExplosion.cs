/*
 * On contact with a Character, spawns the explosion at this object's position with the prefab's
 * own rotation, then destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class BoxExplosion : MonoBehaviour {
    public Transform explosionPrefab;

    private bool canLight;

	public virtual void Start () {
    }

    public virtual void OnTriggerEnter (Collider other) {
       if (other.tag == "Character")
       {
            Instantiate(explosionPrefab, gameObject.transform.position, explosionPrefab.transform.rotation);
            Destroy(gameObject);
       }
    }
    public virtual void Main () {}
}
