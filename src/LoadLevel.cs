/*
 * Loads the scene "Level_" plus the stored CurrentLevelToLoad, which is Level_0 when the key is
 * missing.
 */
using UnityEngine;

[System.Serializable]
public class LoadLevel : MonoBehaviour {

	private int currentLevelToLoad;

	public void  Start (){
		currentLevelToLoad = PlayerPrefs.GetInt("CurrentLevelToLoad");
		Application.LoadLevel("Level_" + currentLevelToLoad);
	}
}
