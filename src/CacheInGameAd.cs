/*
 * Keeps an in-game interstitial ready for ShowAd. Start caches the Chartboost "InGame" location,
 * and the failure handlers subscribed in OnEnable retry after half a second. Chartboost gets up to
 * three retries. Only after those are spent do Chartboost or AdMob failures trigger AdMob
 * requests, up to three more. ShowAd prefers a cached Chartboost ad, falls back to a ready AdMob
 * one, and shows nothing if neither is available.
 */
using UnityEngine;
using System;
using System.Collections;
using Chartboost;
using Prime31;

[System.Serializable]
public class CacheInGameAd : MonoBehaviour
{
	private int forceToCacheCB;
	private int forceToCacheAdMob;
	
	/// <summary>
	/// Sets the retry budget to three per network for each component instance.
	/// </summary>
	public CacheInGameAd()
	{
		forceToCacheCB = 3;
		forceToCacheAdMob = 3;
	}
	
	// subscribe to cache events
	public virtual void OnEnable()
	{
		CBManager.didFailToLoadInterstitialEvent += this.CB_DidFailToLoadInterstitialEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += this.ADMOB_InterstitialFailedToReceiveAdEvent;
	}
	
	// unsubscribe on disable
	public virtual void OnDisable()
	{
		CBManager.didFailToLoadInterstitialEvent -= this.CB_DidFailToLoadInterstitialEvent;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= this.ADMOB_InterstitialFailedToReceiveAdEvent;
	}
	
	public virtual void Start()
	{
		CBBinding.cacheInterstitial("InGame");
	}
	
	// define event handlers
	public virtual void CB_DidFailToLoadInterstitialEvent( string location, CBManager.CBImpressionError error )
	{
		if(forceToCacheCB > 0)
		{
			forceToCacheCB--;
			StartCoroutine(ForceToCacheCBInterstitial(location));
		}
		else if(forceToCacheCB <= 0 && forceToCacheAdMob > 0)
		{
			forceToCacheAdMob--;
			StartCoroutine(ForceToCacheAdMobInterstitial());
		}
	}
	
	/// <summary>
	/// Does nothing while Chartboost retries remain, so AdMob retries only draw on their own budget
	/// after Chartboost's is spent.
	/// </summary>
	public virtual void ADMOB_InterstitialFailedToReceiveAdEvent( string error )
	{
		if(forceToCacheCB <= 0 && forceToCacheAdMob > 0)
		{
			forceToCacheAdMob--;
			StartCoroutine(ForceToCacheAdMobInterstitial());
		}
	}
	
	public virtual void ShowAd(string location)
	{
		if( CBBinding.hasCachedInterstitial(location) )
		{
			CBBinding.showInterstitial(location);
		}
		else if( AdMobAndroid.isInterstitialReady() )
		{
			AdMobAndroid.displayInterstitial();
		}
	}
	
	public virtual IEnumerator ForceToCacheCBInterstitial(string location)
	{
		yield return new WaitForSeconds(0.5f);         
		CBBinding.cacheInterstitial(location); 
	}
	
	public virtual IEnumerator ForceToCacheAdMobInterstitial()
	{
		yield return new WaitForSeconds(0.5f);         
		AdMobAndroid.requestInterstitial("YOUR_ADMOB_INTERSTITIAL_UNIT_ID"); 
	}
}
