/*
 * Swings local x between -distance and +distance on a cosine. The offset shifts the phase in
 * seconds before speed scales it, and y and z are kept.
 */
using UnityEngine;

[System.Serializable]
public class Sector5SinLoop : MonoBehaviour {
    public float speed = 1f;
    public float distance;
    public float offset;
	
	public virtual void Update () {
        Vector3 localPosition = gameObject.transform.localPosition;
        localPosition.x = distance * Mathf.Cos((Time.time + offset) * speed);
        gameObject.transform.localPosition = localPosition;
    }
    public virtual void Main () {}
}
