/*
 * Plays sound effects when the character's trigger meets tagged colliders. The crash,
 * electrical-death and end-of-level sounds play once each, guarded by flags that Start resets.
 * Both death sounds are skipped while the ghost-runner clip is playing. Each power-up pickup also
 * plays the bonus panel beep.
 */
using UnityEngine;

[System.Serializable]
public class CharacterSoundFX : MonoBehaviour
{
	public AudioSource crashSFX;
	public AudioSource characterLastBreathSFX;
	public AudioSource electricalDeathSFX;
	public AudioSource endOfLevelSFX;
	public AudioSource yellowBoxSFX1;
	public AudioSource yellowBoxSFX2;
	public AudioSource bonusSFX1;
	public AudioSource bonusMagnetSFX;
	public AudioSource ghostRunnerSFX;
	public AudioSource nitroSFX;
	public AudioSource timeStopperSFX;
	public AudioSource redLineTriggerSFX;
	public AudioSource bonusFeaturesPanelBeepSFX;
	private bool crashPlayedSFX = false;
	private bool endOfLevelPlayedSFX = false;
	private bool bonusPlayedSFX = false;
	private bool electricalDeathPlayedSFX = false;
	
	public virtual void Start()
	{
		crashPlayedSFX = false;
		endOfLevelPlayedSFX = false;
		bonusPlayedSFX = false;
		electricalDeathPlayedSFX = false;
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		// The guard reads the ghost-runner clip's playback, so death sounds can play again as soon
		// as that clip ends.
		if(other.tag == "StaticDeath" && !crashPlayedSFX && !ghostRunnerSFX.isPlaying)
		{
			crashPlayedSFX = true;
			crashSFX.Play();
			characterLastBreathSFX.Play();
		}
		
		if(other.tag == "ElectricalDeath" && !electricalDeathPlayedSFX && !ghostRunnerSFX.isPlaying)
		{
			electricalDeathPlayedSFX = true;
			electricalDeathSFX.Play();
			characterLastBreathSFX.Play();
		}
		
		if(other.tag == "Distance" && !endOfLevelPlayedSFX)
		{
			endOfLevelPlayedSFX = true;
			endOfLevelSFX.Play();
		}
		
		if (other.tag == "Death")
		{
			// Uses two sources so overlapping hits are not cut off. If neither is playing, a value
			// below 0.5 picks the first and any other value picks the second. If one is playing,
			// the other one plays.
			float yellowTrigger = Random.Range(0, 1.0f);
			if(yellowBoxSFX1.isPlaying == false && yellowBoxSFX2.isPlaying == false)
			{
				if(yellowTrigger < 0.5f)
				{
				yellowBoxSFX1.Play();
				}
				else
				{
				yellowBoxSFX2.Play();
				}
			}
			else if(yellowBoxSFX1.isPlaying == true)
			{
				yellowBoxSFX2.Play();
			}
			else if(yellowBoxSFX2.isPlaying == true)
			{
				yellowBoxSFX1.Play();
			}
							
		}
		
		if(other.tag == "Bonus")
		{
			bonusSFX1.Play();
		}
		if(other.tag == "Nitro")
		{
			nitroSFX.Play();
			bonusFeaturesPanelBeepSFX.Play();
		}
		if(other.tag == "TimeStopper")
		{
			timeStopperSFX.Play();
			bonusFeaturesPanelBeepSFX.Play();
		}
		if(other.tag == "GhostRunner")
		{
			ghostRunnerSFX.Play();
			bonusFeaturesPanelBeepSFX.Play();
		}
		if(other.tag == "BonusMagnet")
		{
			bonusMagnetSFX.Play();
			bonusFeaturesPanelBeepSFX.Play();
		}
		if(other.tag == "RedLine")
		{
			redLineTriggerSFX.Play();
		}
	}

}
