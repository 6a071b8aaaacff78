using System;
using UnityEngine;

/// <summary>
/// Score level loader.
/// </summary>
[Serializable]
public class ScoreLevelLoader : MonoBehaviour
{	
	/// <summary>
	/// Switches straight to the scene named "Score" as soon as this object starts.
	/// </summary>
	public virtual void Start()
	{
		Application.LoadLevel("Score");
	}
}
