/*
 * On start, shows the cached Chartboost "StartUp" interstitial, or else a ready AdMob one, or else
 * nothing.
 */
using UnityEngine;
using Chartboost;
using Prime31;

[System.Serializable]
public class ShowAd : MonoBehaviour
{
	
	public virtual void Start()
	{
		
		if( CBBinding.hasCachedInterstitial("StartUp") )
		{
			CBBinding.showInterstitial("StartUp");
		}
		else if( AdMobAndroid.isInterstitialReady() )
		{
			AdMobAndroid.displayInterstitial();
		}
	}

}
