/*
 * Starts the panel's "Bring In Back" transition when an object tagged Character enters the
 * trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class FinishFadeToBlackTrigger : MonoBehaviour
{
	public UIPanel fadeToBlackPanel;

	public virtual void OnTriggerEnter( Collider other )
	{
		if ( other.tag == "Character" )
		{
			fadeToBlackPanel.StartTransition("Bring In Back");
		}
	}
}
