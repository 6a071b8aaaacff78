/*
 * When the character enters the trigger, spawns the penalty effect at x 0, height 2 and the red
 * object's z, using the red object's rotation.
 */
using UnityEngine;

[System.Serializable]
public class RedLinePenalty : MonoBehaviour
{
	public Transform redLinePenaltyFX;
	public GameObject redObject;
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Character")
		{
			Instantiate(redLinePenaltyFX, new Vector3(0, 2, redObject.transform.position.z), redObject.transform.rotation);
		}
	}

}
