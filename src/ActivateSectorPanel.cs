/*
 * When the character enters this trigger on a level that is a multiple of five from 5 to 30, marks
 * the matching sector as active in PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class ActivateSectorPanel : MonoBehaviour
{
	public bool isActive;

	public int targetSector;

	public GameObject perLevelStateObject;

	private int currentLevel;

	public virtual void Start()
	{
		PerLevelState perLevelState = (PerLevelState)perLevelStateObject.GetComponent(typeof(PerLevelState));
		currentLevel = perLevelState.currentLevel;
		// Integer division, so level 10 gives sector 2 and level 14 also gives 2.
		targetSector = currentLevel / 5;
	}

	public virtual void OnTriggerEnter( Collider other )
	{
		if ( other.tag == "Character" )
		{
			if ( this.currentLevel == 5 || this.currentLevel == 10 || this.currentLevel == 15 || this.currentLevel == 20 || this.currentLevel == 25 || this.currentLevel == 30 )
			{
				PlayerPrefs.SetInt("Sector" + this.targetSector + "IsActive", 1);
			}
		}
	}
}
