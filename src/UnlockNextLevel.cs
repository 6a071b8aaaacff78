/*
 * When the character enters the trigger, sets the unlock key of the level after the one
 * PerLevelState reports, which is read once in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class UnlockNextLevel : MonoBehaviour
{
	public GameObject perLevelStateObject;

	private int levelIndex;

	private int nextLevelIndex;

	public virtual void Start()
	{
		PerLevelState perLevelState = (PerLevelState)perLevelStateObject.GetComponent(typeof(PerLevelState));
		levelIndex = perLevelState.currentLevel;
		// Level 7 gives the key Level8_Unlock.
		nextLevelIndex= levelIndex +1 ;
	}

	public virtual void OnTriggerEnter( Collider other )
	{
		if ( other.tag == "Character" )
		{
			PlayerPrefs.SetInt("Level" + nextLevelIndex + "_Unlock", 1);
		}
	}
}
