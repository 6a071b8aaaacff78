// Stand-in for EZ GUI (the Unity GUI package): panels with their transitions, buttons, sprite
// texts, state toggles and scroll lists, holding the state the game's scripts set and read.
using UnityEngine;

/// <summary>
/// "Bring In ..." moves the panel from where it is to its parent's origin, "Dismiss Back" back to
/// the spot where the scene placed it, "Dismiss Forward" out on the opposite side (that spot
/// mirrored through the parent's origin), each eased over half a second of real time.
/// </summary>
public class UIPanel : MonoBehaviour
{
	const float duration = 0.5f;
	Vector3 rest, from, to;
	bool placed, moving;
	float startTime;

	public virtual void Awake() { Place(); }
	void Place() { if (!placed) { rest = transform.position; placed = true; } }

	public void StartTransition(string transition)
	{
		Place();
		from = transform.position;
		Vector3 origin = transform.parent != null ? transform.parent.position : Vector3.zero;
		to = transition.StartsWith("Bring In") ? origin : transition == "Dismiss Forward" ? origin * 2 - rest : rest;
		startTime = Time.realtimeSinceStartup;
		moving = true;
	}

	public virtual void Update()
	{
		if (!moving) return;
		float t = Mathf.Clamp01((Time.realtimeSinceStartup - startTime) / duration);
		transform.position = Vector3.Lerp(from, to, Mathf.SmoothStep(0, 1, t));
		moving = t < 1;
	}
}

public class UIButton : MonoBehaviour
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }
	public CONTROL_STATE controlState { get; private set; }
	public Vector3 offset { get; private set; }
	public void SetControlState(CONTROL_STATE s) { controlState = s; }
	public void SetOffset(Vector3 o) { offset = o; }
}

public class SpriteText : MonoBehaviour
{
	public string Text { get; set; }
	public Color color { get; private set; }
	public void SetColor(Color c) { color = c; }
}

public class UIStateToggleBtn : MonoBehaviour
{
	public UIStateToggleBtn() { StateName = "on"; }
	public string StateName { get; private set; }
	public void SetToggleState(string stateName) { StateName = stateName; }
}

/// <summary>The host sets ScrollPosition, 0 to 1, as a user's scroll.</summary>
public class UIScrollList : MonoBehaviour
{
	public float ScrollPosition { get; set; }
}
