/*
 * Builds the scene name Level_n from PerLevelState's currentLevel at start. CallLevel loads that
 * name, so Start must run before it.
 */
using UnityEngine;

[System.Serializable]
public class RestartLevelTrigger : MonoBehaviour {

	
	private int cuurentLevelIndex;
	private string currentLevel;
	public GameObject perLevelState;
	private PerLevelState other;

	

	public void  Start(){
	
		other = (PerLevelState) (perLevelState.GetComponent(typeof(PerLevelState)));
		

		cuurentLevelIndex = other.currentLevel;
		currentLevel = "Level_" + cuurentLevelIndex.ToString();

	}
	
	
	public void CallLevel(){
		Application.LoadLevel(currentLevel);
	}
	
	

}
