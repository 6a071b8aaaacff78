/*
 * Warns when the level timer is nearly out. While the timer's value is above zero and below five,
 * it pulses a full-screen texture and plays a warning sound once. The sound stops when the value
 * is back at five or more. A value of exactly zero counts as neither state.
 */
using UnityEngine;

[System.Serializable]
public class FaderCloseToDeath : MonoBehaviour
{
	public Texture2D theTexture;
	public GameObject timeCounter;
	public AudioSource closeToDeathSFX;
	public bool playedSFX;
	private float startTime;
	private float guiEnable = 0.0f;
	private Vector3 oldPos;
	private float levelTimeRead;
	
	private float alphaStart = 0.5f;
	private float alphaEnd;
	private float pulseDuration = 0.5f;
	private TimeCounter other;
	
	public virtual void Start()
	{
		other = (TimeCounter)timeCounter.GetComponent(typeof(TimeCounter));
	}

	public virtual void OnGUI()
	{
		if(levelTimeRead < 5 && levelTimeRead != 0.0f)
		{
		GUI.color = Color.white;
		
		// PingPong over 0.5 seconds takes alpha from 0 to 1 and back once each second.
		float alpha = Mathf.PingPong(Time.time, pulseDuration) / pulseDuration;
     	Color newColor = GUI.color;
     	newColor.a = alpha;
     	GUI.color = newColor;
	
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), theTexture);
		GUI.depth = 1;
		}
		
	}
	
	public virtual void Update()
	{
		levelTimeRead = other.levelTimerOutValue;
		
		if(levelTimeRead < 5 && levelTimeRead != 0.0f && !playedSFX)
		{
			playedSFX = true;
			closeToDeathSFX.Play();
		}
		
		if(levelTimeRead >= 5 && levelTimeRead != 0.0f && playedSFX)
		{
			playedSFX = false;
			closeToDeathSFX.Stop();
		}

	}
}
