// Stand-in for the ads handler plugin (an ad service): it only prints what it was asked.
using UnityEngine;

public class AdsHandler
{
	public static readonly AdsHandler Instance = new AdsHandler();
	public void LoadAd() => Debug.Log("AdsHandler: ad requested");
}
