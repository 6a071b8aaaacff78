/*
 * Sets up interstitial ads at launch. Awake initialises Chartboost, and Start caches the "StartUp"
 * interstitial only for players who have run the game before. The failure handler subscribed in
 * OnEnable retries caching after a quarter second. The retry counter is shared, so once three
 * Chartboost retries are spent, each further failure requests an AdMob interstitial instead.
 */
using UnityEngine;
using System;
using System.Collections;
using Chartboost;
using Prime31;

[System.Serializable]
public class AdInit : MonoBehaviour 
{
	/// <summary>
	/// Chartboost retries left; each failure decrements it until it reaches zero.
	/// </summary>
	private int forceToCacheCB = 3;
	
	// define event handlers
	public virtual void CB_DidFailToLoadInterstitialEvent( string location, CBManager.CBImpressionError error )
	{
		if(forceToCacheCB > 0)
		{
			forceToCacheCB--;
			StartCoroutine(ForceToCacheCBInterstitial(location));
		}
		else if(forceToCacheCB <= 0)
		{
			AdMobAndroid.requestInterstitial("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		}
	}
	
	// initialize the ad network
	public virtual void Awake()
	{
		CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
	}
	
	// subscribe to cache events
	public virtual void OnEnable()
	{
		CBManager.didFailToLoadInterstitialEvent += this.CB_DidFailToLoadInterstitialEvent;
	}
	
	// unsubscribe on disable
	public virtual void OnDisable()
	{
		CBManager.didFailToLoadInterstitialEvent -= this.CB_DidFailToLoadInterstitialEvent;
	}
	
	public virtual void Start()
	{
		// The first run only stores the flag, so no startup ad is cached then.
		if(PlayerPrefs.GetInt("HasPlayedBefore",0) == 1)
		{
			CBBinding.cacheInterstitial("StartUp");
		}
		else
		{
			PlayerPrefs.SetInt("HasPlayedBefore",1);
		}
	}
	
	public virtual IEnumerator ForceToCacheCBInterstitial(string location)
	{
		yield return new WaitForSeconds(0.25f);         
		CBBinding.cacheInterstitial(location); 
	}
}
