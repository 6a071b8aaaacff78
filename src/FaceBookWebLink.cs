/*
 * Opens fixed Facebook and Twitter pages in the browser through Application.OpenURL, with one
 * public method for each.
 */
using System;
using UnityEngine;
[Serializable]
public class FaceBookWebLink : MonoBehaviour
{
	
	public virtual void CallFacebook()
	{
		Application.OpenURL("https://www.facebook.com/ExampleGamePage");
	}
	
	public virtual void CallTwitter()
	{
		Application.OpenURL("https://twitter.com/ExampleStudio");
	}
	
	public virtual void Main()
	{
	}
}
