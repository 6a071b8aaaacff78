/*
 * Pulls this pickup toward the character while the controller's magnet flag is on and the pickup
 * is within magnetDistance, moving it up to magnetic units per frame and spinning it. Once the
 * pickup has left its start position, moveDistance stays positive. It then keeps flying in after
 * the magnet ends, with its step raised to 5.
 */
using UnityEngine;

[System.Serializable]
public class BonusMagnet : MonoBehaviour
{
	public GameObject characterPivot;
	public GameObject character;
	public float magnetDistance = 0;
	public float magnetic = 0;
	private float distance = 0;
	private float moveDistance = 0;
	private Vector3 startPos;
	private bool bonusMagnetIsActive;
	private float randomRot;
	/// <summary>
	/// Stays zero until the pickup first comes in range, because timeRateMult starts at zero and is
	/// set to 1 there. It then sets how far the random spin lerps toward the full random angle,
	/// reaching it once it is 1 or more.
	/// </summary>
	private float timeRate = 0;
	private float timeRateMult;
	private GP_CharacterController other;
	
	public virtual void Start()
	{
		other = (GP_CharacterController)characterPivot.GetComponent(typeof(GP_CharacterController));
		startPos = transform.position;
	}
	
	public virtual void LateUpdate()
	{
		// Runs while the magnet flag is set, and after it for a pickup the magnet has moved.
		if(other.bonusMagnetActive || moveDistance > 0)
		{
			moveDistance = Vector3.Distance(startPos, transform.position);
			distance  = Vector3.Distance(transform.position, character.transform.position);
			timeRate += Time.deltaTime * timeRateMult;
			randomRot = Mathf.Lerp(0, Random.value * 360, timeRate);
			bonusMagnetIsActive = other.bonusMagnetActive;
			
			if(distance <= magnetDistance && bonusMagnetIsActive)
			{
				timeRateMult = 1;
				transform.position = Vector3.MoveTowards(transform.position, character.transform.position, magnetic);
				transform.eulerAngles = transform.eulerAngles + new Vector3(0,randomRot,0);
			}
						
			// Once the magnet ends, a pickup it has moved flies on to the character.
			if(moveDistance > 0 && bonusMagnetIsActive == false)
			{
				transform.position = Vector3.MoveTowards(transform.position, character.transform.position, magnetic);
				transform.eulerAngles = transform.eulerAngles + new Vector3(0,randomRot,0);
				magnetic = 5;
			}
		}
	}

}
