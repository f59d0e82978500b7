// Stand-in for the AdMob ad plugin (an ad service): it only prints what it was asked.
using UnityEngine;

public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();
	public static AdmobAd Instance() => instance;
	public void LoadInterstitialAd(bool show) => Debug.Log("AdmobAd: interstitial requested");
	public void ShowInterstitialAd() => Debug.Log("AdmobAd: interstitial shown");
}
