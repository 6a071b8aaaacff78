/*
 * Moves an indicator dot along a row as the tutorial scroll list scrolls, choosing one of eleven
 * offset steps from its scroll position each frame.
 */
using UnityEngine;

[System.Serializable]
public class TutorialScrollListCircle : MonoBehaviour {

	public UIScrollList tutorialScrollList;
	public float itemValue; //number of item in lsit
	public UIButton circle;
	/// <summary>
	/// springValue widens each band on both sides, so a position near a boundary can match two
	/// bands.
	/// </summary>
	public float springValue;
	
	private float offsetTotalValue;
	private float offsetValue;
	
	private float scrollListPos;
	private float tweenValue;

	public void Start () {
		// With itemValue 11, tweenValue is 10 and each step is 60 / 10 = 6, so step 10 sits at
		// offset 60.
		tweenValue = itemValue - 1;
		offsetTotalValue = 60;
		offsetValue = offsetTotalValue/tweenValue;
	}
	
	public void Update () {
	
	scrollListPos = tutorialScrollList.ScrollPosition;
	
	// Bands work as in the sector list. Positions go up to 10, and later ifs win where bands
	// overlap.
	if (scrollListPos < (1/tweenValue - springValue)) circle.SetOffset(new Vector3(0, 0, 0));
	
	// A trace with tweenValue 10 and springValue 0.02: this band spans 0.08 to 0.22 and the next
	// spans 0.18 to 0.32. So 0.19 matches both and ends at offset 12, 0.25 matches only the next
	// and also gets 12, and 0.05 matches only the first if and gets 0.
	if ((scrollListPos > (1/tweenValue - springValue)) && (scrollListPos < (1/tweenValue * 2 + springValue))) circle.SetOffset(new Vector3(offsetValue, 0, 0));
	
	if ((scrollListPos > (1/tweenValue * 2 - springValue)) && (scrollListPos < (1/tweenValue * 3 + springValue))) circle.SetOffset(new Vector3(offsetValue * 2, 0, 0));
	
	if ((scrollListPos > (1/tweenValue * 3 - springValue)) && (scrollListPos < (1/tweenValue * 4 + springValue))) circle.SetOffset(new Vector3(offsetValue * 3, 0, 0));
			
	if ((scrollListPos > (1/tweenValue * 4 - springValue)) && (scrollListPos < (1/tweenValue * 5 + springValue))) circle.SetOffset(new Vector3(offsetValue * 4, 0, 0));
			
	if ((scrollListPos > (1/tweenValue * 5 - springValue)) && (scrollListPos < (1/tweenValue * 6 + springValue))) circle.SetOffset(new Vector3(offsetValue * 5, 0, 0));
			
	if ((scrollListPos > (1/tweenValue * 6 - springValue)) && (scrollListPos < (1/tweenValue * 7 + springValue))) circle.SetOffset(new Vector3(offsetValue * 6, 0, 0));
	
	if ((scrollListPos > (1/tweenValue * 7 - springValue)) && (scrollListPos < (1/tweenValue * 8 + springValue))) circle.SetOffset(new Vector3(offsetValue * 7, 0, 0));

	if ((scrollListPos > (1/tweenValue * 8 - springValue)) && (scrollListPos < (1/tweenValue * 9 + springValue))) circle.SetOffset(new Vector3(offsetValue * 8, 0, 0));

	if ((scrollListPos > (1/tweenValue * 9 - springValue)) && (scrollListPos < (1/tweenValue * 10 + springValue))) circle.SetOffset(new Vector3(offsetValue * 9, 0, 0));
	
	// Past the last band the dot sits at step 10, the last of 11 items.
	if (scrollListPos > (1/tweenValue * 10 - springValue)) circle.SetOffset(new Vector3(offsetValue * 10, 0, 0));
	}
}
