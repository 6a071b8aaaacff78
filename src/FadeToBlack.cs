/*
 * Starts the panel's "Bring In Forward" transition when the scene begins.
 */
using UnityEngine;

[System.Serializable]
public class FadeToBlack : MonoBehaviour
{
	public UIPanel fadeToBlackPanel;
	
	public virtual void Start()
	{
		fadeToBlackPanel.StartTransition("Bring In Forward");
	}

}
