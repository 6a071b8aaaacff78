using UnityEngine;

[System.Serializable]
public class ScreenRes : MonoBehaviour {
	private float height;
	private float width;
	private float ratio;
	
	public void  Start (){
		height = Screen.height;
		width = Screen.width;
		
		// The x position shrinks as the screen gets taller: e.g. 16:10 gives ratio 1.6 and x =
		// -(99.375/1.6)-2 ≈ -64.1.
		ratio = height / width;
		
		float PosValueX = -(99.375f / ratio)-2;
		
		var value = gameObject.transform.position;
		
		value.x = PosValueX;
		
		gameObject.transform.position = value;
	}
	
}
