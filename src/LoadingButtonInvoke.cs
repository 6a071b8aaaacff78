/*
 * Waits three seconds of scaled game time after start, then loads MainMenu.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingButtonInvoke : MonoBehaviour {
	
	public IEnumerator  Start (){
		yield return new WaitForSeconds(3);
		Application.LoadLevel("MainMenu");
	}
	

}
