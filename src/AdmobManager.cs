/*
 * Manages AdMob banner and interstitial ads from one persistent instance. Awake keeps the first
 * copy and reads the no_ads preference, Start builds the banner and preloads an interstitial, and
 * callers show ads through Show, Hide and ShowRequetedInterstita. Interstitials are throttled by
 * unscaled time and reloaded after each show, and a premium user gets no ad loaded or shown.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;

public class AdmobManager : MonoBehaviour
{
	public static AdmobManager instance;
	void Awake (){
		if(instance != null){
			Destroy(gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);

		if(PlayerPrefs.HasKey("no_ads") && PlayerPrefs.GetString("no_ads") == "true")
		{
			isPremium = true;
			return;
		}

	}

	[Header ("Small Banner")]
	public AdPosition smartSizeBunnerPosition = AdPosition.Bottom;
	BannerView bannerView;
	public string smartSizeBunnerAdIdAndroid = "xx-xxx-xxx-000/000"; 
	
	public bool showSmartBunnerOnStart = true;

	InterstitialAd interstitial;
	[Header ("Interstation")]
	public string fullScreenBunnerAndroid = "xx-xxx-xxx-000/000";

	public float showNotOftenSec = 50;
	public float showFirstInterstitialAfter = 10;
	float lastShowTime;

	public bool showFullScreenBunnerOnStart = false;

	[HideInInspector] public bool isPremium;

	bool isSmartBnrShowed = false;

	public void ShowMoreGames()
	{
	}

	void Start ()
	{
		Init();
	}

	public void Init ()
	{
		// Backdates the last show so the first interstitial is allowed after
		// showFirstInterstitialAfter seconds: with 50 and 10, lastShowTime is -40, and t - (-40) >
		// 50 once t passes 10.
		lastShowTime = -(showNotOftenSec - showFirstInterstitialAfter);

		bannerView = new BannerView(smartSizeBunnerAdIdAndroid, AdSize.SmartBanner, smartSizeBunnerPosition);

		if (showSmartBunnerOnStart)
		{
		  Invoke ("Show", 0.1f);
		}
		LoadInterstital(); 
		if (showFullScreenBunnerOnStart && interstitial != null)
		{
		// Subscribes after LoadInterstital has just created the interstitial it listens to; a
		// premium user gets none.
		interstitial.OnAdLoaded += HandleInterstitialOnStartLoaded;
		}
	}

	public void LoadInterstital()
	{
		if(isPremium) return;
		RequestInterstitial();
	}

	public void ShowRequetedInterstita ()
	{

		if(isPremium) return;

		if(PlayerPrefs.HasKey("no_ads") && PlayerPrefs.GetString("no_ads") == "true")
		{
			return;
		}

		// Unscaled time keeps the throttle running while timeScale is slowed or zero.
		bool showOnTime =  Time.unscaledTime - lastShowTime > showNotOftenSec;

		if (showOnTime) {

			if (interstitial.IsLoaded())
			{
				lastShowTime = Time.unscaledTime;
				// Schedules a fresh interstitial ten seconds after this show; RequestInterstitial
				// destroys the current one before replacing it.
				Invoke("LoadInterstital", 10f);
				ShowInterstitial ();
			}
			else
			{
				LoadInterstital();
			}
		
		}

	}

	public void Show ()
	{
		print("try small bunner");
		if(isPremium || isSmartBnrShowed) return;

		if(PlayerPrefs.HasKey("no_ads") && PlayerPrefs.GetString("no_ads") == "true")
		{
			return;
		}

		// The flag blocks repeat calls until Hide clears it.
		isSmartBnrShowed = true;
		bannerView.Show ();
		bannerView.LoadAd (CreateAdRequest ());
	}

	public void HandleAdLoaded (object sender, EventArgs args)
	{
	}

	public void Hide ()
	{
		print("hide small bunner");
		isSmartBnrShowed = false;
		bannerView.Hide ();
	}

	AdRequest CreateAdRequest ()
	{
		return new AdRequest.Builder ()
		.AddKeyword ("game")
		.SetGender (Gender.Unknown)
		.TagForChildDirectedTreatment (false)
		.Build ();
	}

	void ShowInterstitial ()
	{
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		} else {
			print ("Interstitial is not ready yet");
		}
	}

	void RequestInterstitial ()
	{
		if (interstitial != null) {
			interstitial.Destroy();
		}
		interstitial = new InterstitialAd (fullScreenBunnerAndroid);
		interstitial.LoadAd (CreateAdRequest ());
	}

	public void HandleInterstitialOnStartLoaded (object sender, EventArgs args)
	{
		// Unsubscribes first so the on-start show happens only for the first load.
		interstitial.OnAdLoaded -= HandleInterstitialOnStartLoaded;
		ShowInterstitial();
	}
}
