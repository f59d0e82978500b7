// Stand-in for the Google Analytics plugin (an analytics service): it only prints what it was asked.
using UnityEngine;

public class GoogleAnalytics
{
	public static readonly GoogleAnalytics instance = new GoogleAnalytics();
	public void LogScreen(string title) => Debug.Log("GoogleAnalytics: screen " + title);
}
