/*
 * Runs the level countdown shown as minutes, seconds and hundredths. The remaining time is the
 * base level time, plus 2 per bonus object, minus 2 per red line, minus the time elapsed while the
 * controller's timeOnOffTrigger is on. levelTimerOutValue is public and is read by
 * PauseMenuInvoke. Start must run first to cache the base time and the controller.
 */
using UnityEngine;
[System.Serializable]
public class TimeCounter : MonoBehaviour {
	
////////////////////////////////////////////////////////////
//	REFERANSES
////////////////////////////////////////////////////////////
	
	public SpriteText counterMiliSeconds;
	public SpriteText counterSeconds;
	public SpriteText counterMinutes;
	public GameObject character;
	public GameObject perLevelStateObject;
	
	
////////////////////////////////////////////////////////////
//	DEĞERLER
////////////////////////////////////////////////////////////
	
	private float levelTimer;
	public float levelTimerOutValue;
	
	private float miliSeconds;
	private float seconds;
	private float minutes;
	
	
	private float bonusTime;
	private float bonusTimePenalty;
	
////////////////////////////////////////////////////////////
//	TIME COUNTER DEĞERLERI
////////////////////////////////////////////////////////////	
	private float timeRate;
	private float timeRateMinusOne;
	
	
	private float  bonusTimeRate = 2;
	private float  bonusTimePenaltyRate = 2;
	
	private bool  timeOnOff = true;
	private float i;
	
	public GP_CharacterController other;
	
	public void  Start(){
		PerLevelState levelState = (PerLevelState) (perLevelStateObject.GetComponent(typeof(PerLevelState)));
        levelTimer = levelState.levelTime;
        other = (GP_CharacterController) (character.GetComponent(typeof(GP_CharacterController)));
	}
	
	
	public void  Update (){
		 i = Time.deltaTime;
		
		bonusTime = other.bonusObjectCount;
		bonusTimePenalty = other.redLineCount;
		
		timeOnOff = other.timeOnOffTrigger;
		
		// When the trigger is off, the elapsed time holds its last value, which freezes the
		// countdown.
		if (timeOnOff){
			timeRate += Time.deltaTime;
			timeRateMinusOne = timeRate;
		}
		
		else
			timeRate = timeRateMinusOne;
			
		
		// Example: base 60, 3 bonuses, 1 red line and 10 seconds elapsed give 60 + (6 - 2) - 10 =
		// 54.
		levelTimerOutValue = levelTimer + (bonusTime * bonusTimeRate - bonusTimePenalty * bonusTimePenaltyRate) - timeRate;
		
		// Anything under 0.02, including negatives, is shown and reported as 0.
		if (levelTimerOutValue < 0.02f)
			levelTimerOutValue = 0;
		
		// For 75.437: hundredths = floor(7543.7 % 100) = 43, seconds = floor(75.437 % 60) = 15,
		// and minutes = floor(1.257) = 1.
		miliSeconds = Mathf.Floor (levelTimerOutValue * 100 % 100);
		seconds = Mathf.Floor (levelTimerOutValue % 60);
		minutes = Mathf.Floor (levelTimerOutValue / 60);
					
		// Pads to two digits, so 5 shows as "05"; minutes are not padded.
		if (miliSeconds < 10)
			counterMiliSeconds.Text = "0" + miliSeconds.ToString();
		
		else
			counterMiliSeconds.Text = miliSeconds.ToString();
		
		
		if (seconds < 10)
			counterSeconds.Text = "0" + seconds.ToString();
		
		else
			counterSeconds.Text = seconds.ToString();
		
		counterMinutes.Text = minutes.ToString();

	}
}
