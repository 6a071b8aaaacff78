/*
 * Saves TutorialsDisable as 1 in PlayerPrefs when the character enters this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialOnOff : MonoBehaviour
{
	public virtual void OnTriggerEnter( Collider other )
	{
		if ( other.tag == "Character" )
		{
			PlayerPrefs.SetInt("TutorialsDisable", 1);
		}
	}
}
