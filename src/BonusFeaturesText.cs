/*
 * Shows the seconds left on four timed power-ups, read each frame from the character's
 * GP_CharacterController, and plays countdown beeps as they run out. For each power-up the
 * remaining time is the duration minus the elapsed rate, rounded up for display. One shared flag
 * links the beeps for all four: it is set at the 2-second mark and cleared at the 1-second mark,
 * so each mark sounds once per pass. Start must find the controller on characterPivot before
 * Update runs.
 */
using System;
using UnityEngine;

[Serializable]
public class BonusFeaturesText : MonoBehaviour
{
	public GameObject characterPivot;

	public SpriteText nitroTimeText;

	private float nitroTimeCount;

	private float nitroCurrentTimeCount;

	private float nitroTimeTextCalc;

	private float nitroTimeTextCalcRounded;

	public SpriteText timeStopperTimeText;

	private float timeStopperTimeCount;

	private float timeStopperCurrentTimeCount;

	private float timeStopperTimeTextCalc;

	private float timeStopperTimeTextCalcRounded;

	public SpriteText ghostRunnerTimeText;

	private float ghostRunnerTimeCount;

	private float ghostRunnerCurrentTimeCount;

	private float ghostRunnerTimeTextCalc;

	private float ghostRunnerTimeTextCalcRounded;

	public SpriteText bonusMagnetTimeText;

	private float bonusMagnetTimeCount;

	private float bonusMagnetCurrentTimeCount;

	private float bonusMagnetTimeTextCalc;

	private float bonusMagnetTimeTextCalcRounded;

	private GP_CharacterController other;

	public AudioSource beepSFX;

	public AudioSource beepFinishSFX;

	private bool playedSFX;

	public virtual void Start()
	{
		// Cached here because every Update reads the power-up durations and elapsed rates from
		// this controller.
		other = (GP_CharacterController)characterPivot.GetComponent(typeof(GP_CharacterController));
	}

	public virtual void Update()
	{
		nitroTimeCount = other.nitroTime;
		nitroCurrentTimeCount = other.nitroRate;
		// Example: nitroTime 10 and nitroRate 6.3 leave 3.7, which Ceil shows as 4.
		nitroTimeTextCalc = nitroTimeCount - nitroCurrentTimeCount;
		nitroTimeTextCalcRounded = Mathf.Ceil(nitroTimeTextCalc);
		// A rate of zero leaves the full duration, and the panel then shows 0 instead of that
		// duration, while the rounded value kept for the beeps is still the full duration.
		if ( nitroTimeTextCalc == nitroTimeCount )
		{
			nitroTimeText.Text = "0";
		}
		else
		{
			nitroTimeText.Text = nitroTimeTextCalcRounded.ToString();
		}
		timeStopperTimeCount = other.timeStopperTime;
		timeStopperCurrentTimeCount = other.timeStopperRate;
		timeStopperTimeTextCalc = timeStopperTimeCount - timeStopperCurrentTimeCount;
		timeStopperTimeTextCalcRounded = Mathf.Ceil(timeStopperTimeTextCalc);
		if ( timeStopperTimeTextCalc == timeStopperTimeCount )
		{
			timeStopperTimeText.Text = "0";
		}
		else
		{
			timeStopperTimeText.Text = timeStopperTimeTextCalcRounded.ToString();
		}
		ghostRunnerTimeCount = other.ghostRunnerTime;
		ghostRunnerCurrentTimeCount = other.ghostRunnerRate;
		ghostRunnerTimeTextCalc = ghostRunnerTimeCount - ghostRunnerCurrentTimeCount;
		ghostRunnerTimeTextCalcRounded = Mathf.Ceil(ghostRunnerTimeTextCalc);
		if ( ghostRunnerTimeTextCalc == ghostRunnerTimeCount )
		{
			ghostRunnerTimeText.Text = "0";
		}
		else
		{
			ghostRunnerTimeText.Text = ghostRunnerTimeTextCalcRounded.ToString();
		}
		bonusMagnetTimeCount = other.bonusMagnetTime;
		bonusMagnetCurrentTimeCount = other.bonusMagnetRate;
		bonusMagnetTimeTextCalc = bonusMagnetTimeCount - bonusMagnetCurrentTimeCount;
		bonusMagnetTimeTextCalcRounded = Mathf.Ceil(bonusMagnetTimeTextCalc);
		if ( bonusMagnetTimeTextCalc == bonusMagnetTimeCount )
		{
			bonusMagnetTimeText.Text = "0";
		}
		else
		{
			bonusMagnetTimeText.Text = bonusMagnetTimeTextCalcRounded.ToString();
		}
		// Ceil gives 2 for anything above 1 and up to 2 seconds left, so this fires once on
		// entering that span and sets the flag.
		if ( bonusMagnetTimeTextCalcRounded == 2 || nitroTimeTextCalcRounded == 2 || timeStopperTimeTextCalcRounded == 2 || ghostRunnerTimeTextCalcRounded == 2 )
		{
			if ( this.playedSFX == false )
			{
				this.playedSFX = true;
				beepSFX.Play();
			}
		}
		// This beeps only if the 2-second beep set the flag, and clearing the flag lets the next
		// 2-second mark beep again.
		if ( bonusMagnetTimeTextCalcRounded == 1 || nitroTimeTextCalcRounded == 1 || timeStopperTimeTextCalcRounded == 1 || ghostRunnerTimeTextCalcRounded == 1 )
		{
			if ( this.playedSFX )
			{
				this.playedSFX = false;
				beepSFX.Play();
			}
		}
		// The flag is cleared right after the beep for the next power-up, so a beep still playing
		// is not started again while any timer is below 0.1.
		if ( bonusMagnetTimeTextCalc < 0.1f || nitroTimeTextCalc < 0.1f || timeStopperTimeTextCalc < 0.1f || ghostRunnerTimeTextCalc < 0.1f )
		{
			if ( this.playedSFX == false && !beepFinishSFX.isPlaying )
			{
				this.playedSFX = true;
				beepFinishSFX.Play();
				this.playedSFX = false;
			}
		}
	}
}
