/*
 * Each frame, compares a scroll list's position with four bands and moves a circle button to the
 * matching one of four horizontal offsets.
 */
using System;
using UnityEngine;
[Serializable]
public class CreditsScrollListCircle : MonoBehaviour
{
	public UIScrollList tutorialScrollList;
	public float itemValue;
	public UIButton circle;
	public float springValue;
	private float offsetTotalValue;
	private float offsetValue;
	private float scrollListPos;
	private float tweenValue;
	
	
	public virtual void Start()
	{
		// Example: itemValue 4 gives tweenValue 3, stops at scroll positions 1/3, 2/3 and 1, and
		// an offsetValue of 13.2 / 3 = 4.4.
		tweenValue = itemValue - 1;
		offsetTotalValue = 13.2f;
		offsetValue = offsetTotalValue / tweenValue;
	}
	
	public virtual void Update()
	{
        scrollListPos = this.tutorialScrollList.ScrollPosition;
        // The bands are widened by springValue and overlap; where two match, the later SetOffset
        // call in this frame wins.
        if(!(scrollListPos >= (1 / tweenValue) - springValue))
        {
            this.circle.SetOffset(new Vector3(0f, 0f, 0f));
        }
        if(!(scrollListPos <= (1 / tweenValue) - springValue) && !(scrollListPos >= (1 / tweenValue) * 2 + springValue))
        {
            this.circle.SetOffset(new Vector3(offsetValue, 0f, 0f));
        }
        if(!(scrollListPos <= (1 / tweenValue) * 2 - springValue) && !(scrollListPos >= (1 / tweenValue) * 3 + springValue))
        {
            this.circle.SetOffset(new Vector3(offsetValue * 2, 0f, 0f));
        }
        if(!(scrollListPos <= (1 / tweenValue) * 3 - springValue))
        {
            this.circle.SetOffset(new Vector3(offsetValue * 3, 0f, 0f));
        }
	}
	
	public virtual void Main()
	{
	}
}
