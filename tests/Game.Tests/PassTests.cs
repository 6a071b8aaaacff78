/*
 * Runs the program once, then checks the printed scene order, the score breakdown, and the score
 * and state saved in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class PassTests : EngineTest
{
	[Fact]
	public void OnePassFromLoadingToScore()
	{
		string printed = Printed(Program.Main);
		Assert.Contains("Scene: Loading\nScene: MainMenu\nScene: SeperatorLevel\nScene: Level_1\nScene: Score\n", printed);
		// The level score is the sum of the three parts: 53000 + 500 + 100 = 53600.
		Assert.Contains("Rest time: 53000\nYellow boxes: 500\nBonuses: 100\nLevel score: 53600", printed);
		Assert.Equal(53600, PlayerPrefs.GetInt("Level1_finalScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level1_State"));
	}
}
