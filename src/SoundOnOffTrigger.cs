/*
 * Keeps the music and sound-effect toggles in step with PlayerPrefs. Start restores both buttons
 * and the music mute, and the two trigger methods save the toggle's new state. A stored 0 means on
 * and 1 means off, so a missing key starts as on.
 */
using UnityEngine;

[System.Serializable]
public class SoundOnOffTrigger : MonoBehaviour {
	
	public AudioSource gameSound;
	public UIStateToggleBtn soundOnOffToggleBTN;
	public UIStateToggleBtn soundFXOnOffToggleBTN;
	
	private int gameSoundSavedVar;
	private int gameSoundFXSavedVar;
	
	public void Start () {
	
		gameSoundSavedVar = PlayerPrefs.GetInt("GameSoundMute");
		if (gameSoundSavedVar == 0) { 
		soundOnOffToggleBTN.SetToggleState("on");
		gameSound.mute = false;
		}
		
		if (gameSoundSavedVar == 1) { 
		soundOnOffToggleBTN.SetToggleState("off");
		gameSound.mute = true;
		}
		
		gameSoundFXSavedVar = PlayerPrefs.GetInt("GameSoundFXMute");
		if (gameSoundFXSavedVar == 0) soundFXOnOffToggleBTN.SetToggleState("on");
		if (gameSoundFXSavedVar == 1) soundFXOnOffToggleBTN.SetToggleState("off");
	
	}

	public void SoundTrigger () 
	{
		
		if (soundOnOffToggleBTN.StateName == "on") {
		PlayerPrefs.SetInt("GameSoundMute",0);
		gameSound.mute = false;
		}
		if (soundOnOffToggleBTN.StateName == "off") {
		PlayerPrefs.SetInt("GameSoundMute",1);
		gameSound.mute = true;
		}
		
	}
	
	public void SoundFXTrigger () 
	{
		// Only the flag is saved here; no audio source is muted for effects.
		if (soundFXOnOffToggleBTN.StateName == "on") PlayerPrefs.SetInt("GameSoundFXMute",0);
		if (soundFXOnOffToggleBTN.StateName == "off") PlayerPrefs.SetInt("GameSoundFXMute",1);
	}
	
}
