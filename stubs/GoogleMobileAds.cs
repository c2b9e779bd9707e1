// A plain stand-in for the AdMob plugin: no ad service is reached. A load marks the ad loaded at
// once and raises OnAdLoaded; each Show prints one line saying which ad shows.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api;

public enum AdPosition { Bottom }
public enum Gender { Unknown }

public class AdSize {
	public static readonly AdSize SmartBanner = new();
}

public class AdRequest {
	public class Builder {
		public Builder AddKeyword(string keyword) => this;
		public Builder SetGender(Gender gender) => this;
		public Builder TagForChildDirectedTreatment(bool value) => this;
		public AdRequest Build() => new();
	}
}

public class BannerView(string adUnitId, AdSize size, AdPosition position) {
	public void LoadAd(AdRequest request) { }
	public void Show() => Debug.Log("[ad] banner shows: " + adUnitId);
	public void Hide() { }
}

public class InterstitialAd(string adUnitId) {
	bool loaded;
	public event EventHandler<EventArgs> OnAdLoaded;
	public bool IsLoaded() => loaded;
	public void Destroy() => loaded = false;

	public void LoadAd(AdRequest request) {
		loaded = true;
		OnAdLoaded?.Invoke(this, EventArgs.Empty);
	}

	// A shown interstitial is spent: a new one must be loaded.
	public void Show() {
		loaded = false;
		Debug.Log("[ad] interstitial shows: " + adUnitId);
	}
}
