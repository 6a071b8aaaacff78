/*
 * Keeps two mute settings, one for music and one for effects, in PlayerPrefs and applies them to
 * the AudioSources of every object tagged Sound or SoundFX. Start reads the saved values, sets
 * each toggle button's state to match, and mutes or unmutes the tagged objects. SoundTrigger and
 * SoundFXTrigger work the other way: they read the button's current state, save it and apply it. A
 * stored 0 means sound is on and 1 means muted.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseMenuSFX : MonoBehaviour
{
	public UIStateToggleBtn soundOnOffToggleBTN;

	public UIStateToggleBtn soundFXOnOffToggleBTN;

	private int gameSoundSavedVar;

	private int gameSoundFXSavedVar;

	public virtual void Start()
	{
		// GetInt returns 0 for a key that was never set, so a first run starts with sound on.
		gameSoundSavedVar = PlayerPrefs.GetInt("GameSoundMute");
		if ( gameSoundSavedVar == 0 )
		{
			soundOnOffToggleBTN.SetToggleState("on");
			// Only objects that are tagged and active when this runs are found, so objects created
			// later keep their own mute state.
			GameObject[] soundObjects = GameObject.FindGameObjectsWithTag("Sound");
			foreach ( GameObject soundObject in soundObjects )
			{
				soundObject.audio.mute = false;
			}
		}
		// Stored values other than 0 or 1 match neither branch and change nothing.
		if ( gameSoundSavedVar == 1 )
		{
			soundOnOffToggleBTN.SetToggleState("off");
			GameObject[] soundObjects = GameObject.FindGameObjectsWithTag("Sound");
			foreach ( GameObject soundObject in soundObjects )
			{
				soundObject.audio.mute = true;
			}
		}
		gameSoundFXSavedVar = PlayerPrefs.GetInt("GameSoundFXMute");
		if ( gameSoundFXSavedVar == 0 )
		{
			soundFXOnOffToggleBTN.SetToggleState("on");
			GameObject[] soundFXObjects = GameObject.FindGameObjectsWithTag("SoundFX");
			foreach ( GameObject soundFXObject in soundFXObjects )
			{
				soundFXObject.audio.mute = false;
			}
		}
		if ( gameSoundFXSavedVar == 1 )
		{
			soundFXOnOffToggleBTN.SetToggleState("off");
			GameObject[] soundFXObjects = GameObject.FindGameObjectsWithTag("SoundFX");
			foreach ( GameObject soundFXObject in soundFXObjects )
			{
				soundFXObject.audio.mute = true;
			}
		}
	}

	public virtual void SoundTrigger()
	{
		// Any state name other than on or off leaves both the saved setting and the sounds
		// unchanged.
		if ( soundOnOffToggleBTN.StateName == "on" )
		{
			PlayerPrefs.SetInt("GameSoundMute", 0);
			GameObject[] soundObjects = GameObject.FindGameObjectsWithTag("Sound");
			foreach ( GameObject soundObject in soundObjects )
			{
				soundObject.audio.mute = false;
			}
		}
		if ( soundOnOffToggleBTN.StateName == "off" )
		{
			PlayerPrefs.SetInt("GameSoundMute", 1);
			GameObject[] soundObjects = GameObject.FindGameObjectsWithTag("Sound");
			foreach ( GameObject soundObject in soundObjects )
			{
				soundObject.audio.mute = true;
			}
		}
	}

	public virtual void SoundFXTrigger()
	{
		if ( soundFXOnOffToggleBTN.StateName == "on" )
		{
			PlayerPrefs.SetInt("GameSoundFXMute", 0);
			GameObject[] soundFXObjects = GameObject.FindGameObjectsWithTag("SoundFX");
			foreach ( GameObject soundFXObject in soundFXObjects )
			{
				soundFXObject.audio.mute = false;
			}
		}
		if ( soundFXOnOffToggleBTN.StateName == "off" )
		{
			PlayerPrefs.SetInt("GameSoundFXMute", 1);
			GameObject[] soundFXObjects = GameObject.FindGameObjectsWithTag("SoundFX");
			foreach ( GameObject soundFXObject in soundFXObjects )
			{
				soundFXObject.audio.mute = true;
			}
		}
	}
}
