/*
 * Moves an indicator dot along a row as the sector scroll list scrolls, choosing one of seven
 * offset steps from the list's scroll position each frame.
 */
using UnityEngine;

[System.Serializable]
public class SectorScrollListCircle : MonoBehaviour {

	public UIScrollList sectorScrollList;
	public float itemValue; //number of item in lsit
	public UIButton circle;
	public float springValue;
	
	private float offsetTotalValue;
	private float offsetValue;
	
	private float scrollListPos;
	private float tweenValue;
	
	private int rate;
	private int ratePlus;
	
	public void Start () {
		// With itemValue 7, tweenValue is 6 and each step is 39.52 / 6, about 6.59, so the last
		// step reaches 39.52; an itemValue of 1 makes tweenValue 0 and the step infinite.
		tweenValue = itemValue - 1;
		offsetTotalValue = 39.52f;
		offsetValue = offsetTotalValue/tweenValue;
		rate = 0;
		ratePlus = 0;
	}
	
	public void Update () {
	
	scrollListPos = sectorScrollList.ScrollPosition;
	
	if (scrollListPos < (1/tweenValue - springValue)) circle.SetOffset(new Vector3(0, 0, 0));
	
	// Step k covers positions from k/tweenValue - springValue to (k+1)/tweenValue + springValue,
	// so neighbouring bands overlap by twice springValue.
	if ((scrollListPos > (1/tweenValue - springValue)) && (scrollListPos < (1/tweenValue * 2 + springValue))) circle.SetOffset(new Vector3(offsetValue, 0, 0));
	
	if ((scrollListPos > (1/tweenValue * 2 - springValue)) && (scrollListPos < (1/tweenValue * 3 + springValue))) circle.SetOffset(new Vector3(offsetValue * 2, 0, 0));
	
	if ((scrollListPos > (1/tweenValue * 3 - springValue)) && (scrollListPos < (1/tweenValue * 4 + springValue))) circle.SetOffset(new Vector3(offsetValue * 3, 0, 0));
			
	if ((scrollListPos > (1/tweenValue * 4 - springValue)) && (scrollListPos < (1/tweenValue * 5 + springValue))) circle.SetOffset(new Vector3(offsetValue * 4, 0, 0));
			
	if ((scrollListPos > (1/tweenValue * 5 - springValue)) && (scrollListPos < (1/tweenValue * 6 + springValue))) circle.SetOffset(new Vector3(offsetValue * 5, 0, 0));
			
	if (scrollListPos > (1/tweenValue * 6 - springValue)) circle.SetOffset(new Vector3(offsetValue * 6, 0, 0));
			
	}
}
