/*
 * Shows Chartboost interstitials at the default location and moves to another scene once an ad
 * ends. ShowAd shows a cached ad at once, or requests one and lets didCacheInterstitial show it
 * when it arrives. Dismiss and close always start WaitThenLoad, and a load failure does so only
 * after ShowAd; each of these also tells the object tagged newAd whether an ad was seen, by
 * passing true or false to SetAdText.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;

public class cbPageAd : MonoBehaviour {
	
	private bool autocache = true;
	private bool showInterstitial = true;
	private bool isAnimating;
	private bool ageGate, activeAgeGate;
    private bool isLoadAd;
    private GameObject adOb;
	
	void Start() {
		SetupDelegates ();
	}
	
	public bool IsAdReady()
	{
		return Chartboost.hasInterstitial(CBLocation.Default);
	}
	
	public bool IsAdOnline()
	{
		return Chartboost.isInitialized ();
	}
	
	/// <summary>
	/// adOb is looked up before either branch, so the end callbacks can report to that object;
	/// isLoadAd makes the next didCacheInterstitial show the ad.
	/// </summary>
	public void ShowAd()
    {
        adOb = GameObject.FindGameObjectWithTag("newAd");
        if (IsAdReady())
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
        else
        {
            isLoadAd = true;
            Chartboost.cacheInterstitial(CBLocation.Default);
        }
	}
	
	/// <summary>
	/// Each handler added here is removed in OnDisable, so after this object is disabled the static
	/// SDK events no longer call into it.
	/// </summary>
	void SetupDelegates()
	{
		// Listen to all impression-related events
		Chartboost.didInitialize += didInitialize;
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
	}
	
	void OnDisable()
	{
		// Remove event handlers
		Chartboost.didInitialize -= didInitialize;
		Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial -= didDismissInterstitial;
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
		Chartboost.didClickInterstitial -= didClickInterstitial;
		Chartboost.didCacheInterstitial -= didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
		Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
	}
	
	void AddLog(string text) {
		Debug.Log (text);
	}
	
	/// <summary>
	/// Caching right after initialization lets an early ShowAd take the immediate branch.
	/// </summary>
	void didInitialize(bool status)
	{
		// Initialization has finished and ads are ready to be cached
		AddLog(string.Format ("didInitialize: {0}", status));
		Chartboost.cacheInterstitial (CBLocation.Default);
	}
	
	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
	{
		AddLog(string.Format ("didFailToLoadInterstitial: {0} at location {1}", error, location));
		// A failed request shows no ad cached later.
		isLoadAd = false;
        if (adOb != null)
        {
            // Dismiss and close can both fire for one ad. isAnimating keeps a second load from
            // starting during the wait. Only a ShowAd request, which sets adOb, loads the next
            // scene.
            if(!isAnimating)
            {
                StartCoroutine(WaitThenLoad ());
            }
            adOb.GetComponent<LoadTextScript>().SetAdText(false);
            adOb = null;
        }
    }
	
	void didDismissInterstitial(CBLocation location)
	{
		AddLog ("didDismissInterstitial: " + location);
		if(!isAnimating)
		{
			StartCoroutine(WaitThenLoad ());
		}
        if (adOb != null)
        {
            adOb.GetComponent<LoadTextScript>().SetAdText(true);
            adOb = null;
        }
    }
	
	void didCloseInterstitial(CBLocation location)
	{
		AddLog ("didCloseInterstitial: " + location);
		if(!isAnimating)
		{
			StartCoroutine(WaitThenLoad ());
		}
        if (adOb != null)
        {
            adOb.GetComponent<LoadTextScript>().SetAdText(true);
            adOb = null;
        }
    }
	
	void didClickInterstitial(CBLocation location)
	{
		AddLog ("didClickInterstitial: " + location);
	}
	
	void didCacheInterstitial(CBLocation location)
	{
		AddLog ("didCacheInterstitial: " + location);
        // Only an ad requested by ShowAd is shown when it arrives; the ad cached at initialization
        // just waits.
        if(isLoadAd)
        {
            Chartboost.showInterstitial(CBLocation.Default);
            isLoadAd = false;
        }
	}
	
	/// <summary>
	/// showInterstitial is never changed in this class, so every display request is allowed.
	/// </summary>
	bool shouldDisplayInterstitial(CBLocation location)
	{
		AddLog ("shouldDisplayInterstitial @" + location + " : " + showInterstitial);
		return showInterstitial;
	}
	
	void didDisplayInterstitial(CBLocation location)
	{
		AddLog("didDisplayInterstitial: " + location);
	}
	
	void didPauseClickForConfirmation()
	{
	}
	
	/// <summary>
	/// Waits 0.6 seconds, then loads the menu if half time is already set; otherwise it sets half
	/// time and loads the level scene, so the next pass through here lands on the menu.
	/// </summary>
	private IEnumerator WaitThenLoad()
	{
		isAnimating = true;
		yield return new WaitForSeconds (0.6f);
		if(GameManager.isHalfTime)
		{
			AutoFade.inst.LoadLevel("menu", 0.75f, 0.5f,Color.black);

		}
		else
		{
			GameManager.isHalfTime = true;
			AutoFade.inst.JustLoadLevel ("level");
		}
		isAnimating = false;
	}
}
