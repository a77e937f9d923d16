/*
 * Implements the Java interstitial listener interface named in the base constructor as a proxy, so
 * the Java side calls these methods by name on the C# side. Every callback only writes a log line;
 * the ones that return a value hand back false or null to the Java caller.
 */
using UnityEngine;

public class AdsMogoInterstitialListener : AndroidJavaProxy {

    public AdsMogoInterstitialListener():base("com.adsmogo.interstitial.AdsMogoInterstitialListener") {
    }

	void onInitFinish() {
		Debug.Log("AdsMogoInterstitialListener onInitFinish");
	}
	void onShowInterstitialScreen(string adName) {
		Debug.Log("AdsMogoInterstitialListener onShowInterstitialScreen " + adName);
	}
	void onInterstitialClickAd(string adName) {
		Debug.Log("AdsMogoInterstitialListener onInterstitialClickAd " + adName);
	}
	void onInterstitialRealClickAd(string adName) {
		Debug.Log("AdsMogoInterstitialListener onInterstitialRealClickAd " + adName);
	}
	void onInterstitialCloseAd(bool isAutomaticClosing) {
		Debug.Log("AdsMogoInterstitialListener onInterstitialCloseAd " + isAutomaticClosing);
	}
	/// <summary>
	/// Returns false to the Java caller; the stale-dated callback below gives the same fixed
	/// answer.
	/// </summary>
	bool onInterstitialClickCloseButton() {
		Debug.Log("AdsMogoInterstitialListener onInterstitialClickCloseButton");
		return false;
	}
	bool onInterstitialStaleDated(string adName) {
		Debug.Log("AdsMogoInterstitialListener onInterstitialStaleDated " + adName);
		return false;
	}
	/// <summary>
	/// A null AndroidJavaObject reaches Java as null, so no view object is supplied.
	/// </summary>
	AndroidJavaObject onInterstitialGetView() {
		Debug.Log("AdsMogoInterstitialListener onInterstitialGetView");
		return null;
	}
	AndroidJavaObject getCustomEvemtPlatformAdapterClass(AndroidJavaObject enumIndex){
		Debug.Log("AdsMogoInterstitialListener getCustomEvemtPlatformAdapterClass " + enumIndex.Call<string>("toString"));
		return null;
	}
}
