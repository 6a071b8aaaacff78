/*
 * Publishes this level's settings through PlayerPrefs. Awake stores which moves are enabled, and
 * Start stores the good and excellent limits under per-level keys along with the current level
 * index.
 */
using System;
using UnityEngine;

[Serializable]
public class PerLevelState : MonoBehaviour
{
	public int currentLevel;

	public int good;

	public int excellent;

	public int levelTime;

	public bool sliding;

	public bool jumping;

	public bool gravity;

	private string currentLevelGoodLimit;

	private string currentLevelExcellentLimit;

	public virtual void Awake()
	{
		// Levels below 4 take each move from its inspector flag, while level 4 and above enable
		// all three moves.
		if ( currentLevel < 4 )
		{
			if ( sliding )
			{
				PlayerPrefs.SetInt("SlideOn", 1);
			}
			else
			{
				PlayerPrefs.SetInt("SlideOn", 0);
			}
			if ( jumping )
			{
				PlayerPrefs.SetInt("JumpOn", 1);
			}
			else
			{
				PlayerPrefs.SetInt("JumpOn", 0);
			}
			if ( gravity )
			{
				PlayerPrefs.SetInt("GravityOn", 1);
			}
			else
			{
				PlayerPrefs.SetInt("GravityOn", 0);
			}
		}
		else
		{
			PlayerPrefs.SetInt("SlideOn", 1);
			PlayerPrefs.SetInt("JumpOn", 1);
			PlayerPrefs.SetInt("GravityOn", 1);
		}
	}

	public virtual void Start()
	{
		// Level 3 gives the keys Level3_goodLimit and Level3_excellentLimit.
		currentLevelGoodLimit = "Level" + currentLevel + "_goodLimit";
		currentLevelExcellentLimit = "Level" + currentLevel + "_excellentLimit";
		PlayerPrefs.SetInt(currentLevelGoodLimit, good);
		PlayerPrefs.SetInt(currentLevelExcellentLimit, excellent);
		PlayerPrefs.SetInt("currentLevelIndex", currentLevel);
	}
}
