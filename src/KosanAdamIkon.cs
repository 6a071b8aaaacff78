/*
 * Slides a UI icon along x to show the character's progress toward the finish, on a scale from 0
 * to 52.
 */
using System;
using UnityEngine;

[Serializable]
public class KosanAdamIkon : MonoBehaviour
{
	public Transform triggerFinish;

	public GameObject characterPivot;

	public UIButton kosanAdamikon;

	private float timeRate;

	private float timeRateCalc;

	private float distanceMult;

	private float offsetRate;

	private float characterZPos;

	private float deathSpeedValue;

	private GP_CharacterController other;

	public virtual void Start()
	{
		characterZPos = characterPivot.transform.position.z;
		if ( characterZPos < 0 )
		{
			characterZPos = 0;
		}
		// With the finish at z 550 and a start at 0, this gives (550 - 30 - 0) / 52 = 10 units of
		// z per offset unit.
		distanceMult = (triggerFinish.position.z - 30 - characterZPos) / 52;
	}

	public virtual void Update()
	{
		deathSpeedValue = other.deathSpeed;
		characterZPos = characterPivot.transform.position.z;
		if ( characterZPos < 0 )
		{
			characterZPos = 0;
		}
		timeRateCalc += Time.deltaTime;
		timeRate = Time.deltaTime;
		if ( deathSpeedValue == 0 )
		{
			timeRate = Time.deltaTime - Time.deltaTime;
		}
		// A deathSpeed of zero makes the blend 0 and leaves the character's scaled z; otherwise
		// the icon moves deltaTime/52 of the way toward the finish end.
		offsetRate = Mathf.Lerp(characterZPos / distanceMult, (triggerFinish.position.z - 30) / distanceMult, timeRate / 52);
		kosanAdamikon.SetOffset(new Vector3(offsetRate, 0, 0));
		if ( offsetRate >= 52 )
		{
			kosanAdamikon.SetOffset(new Vector3(52, 0, 0));
		}
	}

	/// <summary>
	/// Assigns the controller that Update reads, so this has to run first.
	/// </summary>
	public virtual void Main()
	{
		other = (GP_CharacterController)characterPivot.GetComponent(typeof(GP_CharacterController));
	}
}
