using System;
using UnityEngine;

/// <summary>
/// Saves and applies the mute state of sounds tagged "Sound" and "SoundFX", with 0 for on and 1 for
/// muted.
/// </summary>
[Serializable]
public class PauseMenuSFX : MonoBehaviour
{
	public UIStateToggleBtn soundOnOffToggleBTN;

	public UIStateToggleBtn soundFXOnOffToggleBTN;

	private int gameSoundSavedVar;

	private int gameSoundFXSavedVar;

	public virtual void Start()
	{
		// A missing key reads as 0, so sound starts unmuted by default.
		gameSoundSavedVar = PlayerPrefs.GetInt("GameSoundMute");
		// Values other than 0 and 1 leave the buttons and audio as they are.
		if ( gameSoundSavedVar == 0 )
		{
			soundOnOffToggleBTN.SetToggleState("on");
			GameObject[] gameObjs = GameObject.FindGameObjectsWithTag("Sound");
			foreach ( GameObject current in gameObjs )
			{
				current.audio.mute = false;
			}
		}
		if ( gameSoundSavedVar == 1 )
		{
			soundOnOffToggleBTN.SetToggleState("off");
			GameObject[] gameObjs2 = GameObject.FindGameObjectsWithTag("Sound");
			foreach ( GameObject current2 in gameObjs2 )
			{
				current2.audio.mute = true;
			}
		}
		gameSoundFXSavedVar = PlayerPrefs.GetInt("GameSoundFXMute");
		if ( gameSoundFXSavedVar == 0 )
		{
			soundFXOnOffToggleBTN.SetToggleState("on");
			GameObject[] gameObjs3 = GameObject.FindGameObjectsWithTag("SoundFX");
			foreach ( GameObject current3 in gameObjs3 )
			{
				current3.audio.mute = false;
			}
		}
		if ( gameSoundFXSavedVar == 1 )
		{
			soundFXOnOffToggleBTN.SetToggleState("off");
			GameObject[] gameObjs4 = GameObject.FindGameObjectsWithTag("SoundFX");
			foreach ( GameObject current4 in gameObjs4 )
			{
				current4.audio.mute = true;
			}
		}
	}

	/// <summary>
	/// Called by the toggle button, and reads the state after the toggle has changed it.
	/// </summary>
	public virtual void SoundTrigger()
	{
		// Button state "on" stores 0 and unmutes, and "off" stores 1 and mutes.
		if ( soundOnOffToggleBTN.StateName == "on" )
		{
			PlayerPrefs.SetInt("GameSoundMute", 0);
			GameObject[] gameObjs = GameObject.FindGameObjectsWithTag("Sound");
			foreach ( GameObject current in gameObjs )
			{
				current.audio.mute = false;
			}
		}
		if ( soundOnOffToggleBTN.StateName == "off" )
		{
			PlayerPrefs.SetInt("GameSoundMute", 1);
			GameObject[] gameObjs2 = GameObject.FindGameObjectsWithTag("Sound");
			foreach ( GameObject current2 in gameObjs2 )
			{
				current2.audio.mute = true;
			}
		}
	}

	/// <summary>
	/// Same as SoundTrigger, for objects tagged "SoundFX" and the "GameSoundFXMute" key.
	/// </summary>
	public virtual void SoundFXTrigger()
	{
		if ( soundFXOnOffToggleBTN.StateName == "on" )
		{
			PlayerPrefs.SetInt("GameSoundFXMute", 0);
			GameObject[] gameObjs = GameObject.FindGameObjectsWithTag("SoundFX");
			foreach ( GameObject current in gameObjs )
			{
				current.audio.mute = false;
			}
		}
		if ( soundFXOnOffToggleBTN.StateName == "off" )
		{
			PlayerPrefs.SetInt("GameSoundFXMute", 1);
			GameObject[] gameObjs2 = GameObject.FindGameObjectsWithTag("SoundFX");
			foreach ( GameObject current2 in gameObjs2 )
			{
				current2.audio.mute = true;
			}
		}
	}
}
