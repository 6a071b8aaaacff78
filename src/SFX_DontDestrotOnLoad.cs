/*
 * Marks this object in Awake so it survives scene loads.
 */
using UnityEngine;

[System.Serializable]
public class SFX_DontDestrotOnLoad : MonoBehaviour {


	public void  Awake (){
		DontDestroyOnLoad(gameObject);
	}
}
