/*
 * Fits this object's local position to the screen's height-to-width ratio once at start. The y
 * coordinate is scaled by a factor, and x is shifted by a fixed offset times one minus that
 * factor.
 */
using UnityEngine;

[System.Serializable]
public class BackButtonPosition : MonoBehaviour {

	private float height;
	private float width;
	private float ratio;
	private float scaleRate;
	private float offsetValue = 125;


	public void  Start (){
		height = Screen.height;
		width = Screen.width;
				
		ratio = height / width;
				
		// A ratio of 1.6 gives ((1 * 100) + 100) / 200 = 1, so nothing moves. A ratio of 1.0 gives
		// (62.5 + 100) / 200 = 0.8125, which shrinks y and shifts x by 125 * 0.1875 = 23.4375.
		scaleRate = ((ratio / 1.6f)*100 + 100) / 200;
		
		var temp = gameObject.transform.localPosition.y * scaleRate;
		
		var temp2 = gameObject.transform.localPosition;
		temp2.y = temp;
		gameObject.transform.localPosition = temp2;
		
		
		// This reads the position that was just written back, so only x changes here and the new y
		// is kept.
		temp = gameObject.transform.localPosition.x + offsetValue * (1 - scaleRate);
		var temp3 = gameObject.transform.localPosition;
		temp3.x = temp;
		gameObject.transform.localPosition = temp3;
	}
}
