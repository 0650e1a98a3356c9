// Stand-ins for the analytics and ads plugins, not the plugins themselves: ads and analytics are not
// rebuilt; each call prints one line saying what would be shown or logged.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake() { instance = this; }
	public void StartSession() { Debug.Log("Analytics: session starts"); }
	public void LogScreen(string title) { Debug.Log("Analytics: screen " + title); }
	public void LogEvent(EventHitBuilder builder) { Debug.Log("Analytics: event " + builder); }
}

public class EventHitBuilder
{
	string category, action, label;
	long value;

	public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
	public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
	public EventHitBuilder SetEventLabel(string eventLabel) { label = eventLabel; return this; }
	public EventHitBuilder SetEventValue(long eventValue) { value = eventValue; return this; }
	public override string ToString() { return category + " / " + action + " / " + label + " / " + value; }
}

public class GoogleMobileAdsImplement : MonoBehaviour
{
	public static GoogleMobileAdsImplement Instance;

	void Awake() { Instance = this; }
	public void ShowBanner() { Debug.Log("Ads: banner shown"); }
	public void HideBanner() { Debug.Log("Ads: banner hidden"); }
	public void ShowInterstitial() { Debug.Log("Ads: interstitial shown"); }
}

public static class HZInterstitialAd
{
	public static void show(string tag) { Debug.Log("Ads: Heyzap interstitial shown (" + tag + ")"); }
}
