using System;
using Boo.Lang;
[Serializable]
public class FaceBookWebLink : UnityEngine.MonoBehaviour
{
	
	/// <summary>
	/// Opens the page outside the game through Application.OpenURL.
	/// </summary>
	public virtual void CallFacebook()
	{
		UnityEngine.Application.OpenURL("https://www.facebook.com/ExampleGamePage");
	}
	
	public virtual void CallTwitter()
	{
		UnityEngine.Application.OpenURL("https://twitter.com/ExampleStudio");
	}
	
	public virtual void Main()
	{
	}
}
