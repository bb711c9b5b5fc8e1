// Stand-in for the Admob ad plug-in: no ad is loaded; each request is logged.
using UnityEngine;

public class AdmobAd
{
	public enum BannerAdType { CUSTOM_BOX_300_250 }
	public enum AdLayout { SMART_BOTTOM }

	static readonly AdmobAd instance = new AdmobAd ();

	public static AdmobAd Instance ()
	{
		return instance;
	}

	public void LoadBannerAd (BannerAdType adType, AdLayout layout)
	{
		Debug.Log ($"AdmobAd: banner {adType} at {layout}");
	}

	public void LoadInterstitialAd (bool show)
	{
		Debug.Log ($"AdmobAd: interstitial, show {show}");
	}
}
