/*
 * Stand-in for the mobile plugin's ad controller. No ad service is reached: it writes a line for
 * each thing it is asked to do, and raises its events as a loaded and a shown interstitial would.
 */
using System;
using UnityEngine;

public class AndroidAdMobController
{
	static AndroidAdMobController controller;

	public event Action OnInterstitialLoaded = delegate {};
	public event Action OnInterstitialOpened = delegate {};

	public static AndroidAdMobController instance {
		get {
			if (controller == null) {
				controller = new AndroidAdMobController();
			}
			return controller;
		}
	}

	public void Init(string adUnitId) {
		Debug.Log("ads: init " + adUnitId);
	}

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) {
		Debug.Log("ads: banner " + size + " at " + anchor);
		return new GoogleMobileAdBanner();
	}

	public void SetInterstisialsUnitID(string adUnitId) {
		Debug.Log("ads: interstitial unit " + adUnitId);
	}

	public void LoadInterstitialAd() {
		Debug.Log("ads: load interstitial");
		OnInterstitialLoaded();
	}

	public void ShowInterstitialAd() {
		Debug.Log("ads: show interstitial");
		OnInterstitialOpened();
	}
}
