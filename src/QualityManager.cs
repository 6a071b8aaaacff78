/*
 * Sets quality level 0, the first in the project's list, at start.
 */
using UnityEngine;

[System.Serializable]
public class QualityManager : MonoBehaviour {

	public void Start () {

	QualitySettings.SetQualityLevel(0);
	}
}
