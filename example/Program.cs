// The start: plays one pass of the game as a player would, printing each scene it enters and what
// the score screen shows.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main()
	{
		Host.Reset();
		// Every scene load now prints its name before Scenes.Build fills it.
		Host.SceneBuilder = level => { Console.WriteLine("Scene: " + level); Scenes.Build(level); };
		Host.Open("Loading");
		// 3.1 s at the default step of 1/60 s rounds to 186 frames.
		Host.Run(3.1f);

		ButtonInvoke menu = Object.FindObjectOfType<ButtonInvoke>();
		menu.SectorSelectionPanelActive();
		// 0.6 s, or 36 frames, outlasts the 0.5 s a UIPanel transition takes.
		Host.Run(0.6f);
		menu.sector_0_BackPanelBringIn();
		Host.Run(0.6f);
		GameObject.Find("Level1").GetComponent<LevelState>().Load_level();
		Host.Run(1.2f);

		GameObject pivot = GameObject.Find("CharacterPivot");
		Host.Run(1);
		Scenes.Swipe(0, 100);
		Scenes.RunTo(pivot, GameObject.Find("Bonus"));
		while (pivot.transform.position.z < 36) Host.Step(1f / 60);
		// The pivot passes z 36 before it reaches the YellowBox at z 40, so the downward swipe
		// comes just ahead of the box.
		Scenes.Swipe(0, -100);
		Scenes.RunTo(pivot, GameObject.Find("YellowBox"));
		Scenes.RunTo(pivot, GameObject.Find("Distance"));
		Scenes.RunTo(pivot, GameObject.Find("Finish"));
		Host.Run(0.1f);

		// 300 more frames run before the ScorePanelCalculate in the loaded scene is looked up and
		// its texts are read.
		Host.Run(5);
		ScorePanelCalculate score = Object.FindObjectOfType<ScorePanelCalculate>();
		Console.WriteLine("Rest time: " + score.restTimeScoreCalc.Text);
		Console.WriteLine("Yellow boxes: " + score.yellowBoxScoreCalc.Text);
		Console.WriteLine("Bonuses: " + score.bonusScoreCalc.Text);
		Console.WriteLine("Level score: " + score.levelScore.Text);
	}
}
