/*
 * Shows a level's saved final score: Awake takes the level number from a LevelState component and
 * reads the score from PlayerPrefs, then Start writes it to the text.
 */
using System;
using UnityEngine;
[Serializable]
public class LevelScoreTaken : MonoBehaviour
{
	private int levelNumber;
	private int levelNumberFinalScoreInt;
	private string levelNumberFinalScoreString;
	public SpriteText levelScoreText;
	public GameObject levelStateObject;
	
	public virtual void Awake()
	{
		LevelState levelStateScript = this.levelStateObject.GetComponent(typeof(LevelState)) as LevelState;
		levelNumber = levelStateScript.levelNumber;
		// Level 3 reads the key Level3_finalScore; a missing key yields 0, which is displayed as
		// "0".
		levelNumberFinalScoreInt = PlayerPrefs.GetInt("Level" + levelNumber + "_finalScore");
		levelNumberFinalScoreString = levelNumberFinalScoreInt.ToString();
	}
	
	public virtual void Start()
	{
		this.levelScoreText.Text = levelNumberFinalScoreString;
	}
	
	public virtual void Main()
	{
	}
}
