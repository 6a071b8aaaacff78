/*
 * Opens the game's web page in the device's default browser when CallWeb runs.
 */
using UnityEngine;

[System.Serializable]
public class WebLink : MonoBehaviour {

	public void CallWeb() 
	{
	Application.OpenURL("http://game.example");
	}
}
