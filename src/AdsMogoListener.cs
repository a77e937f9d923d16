/*
 * Proxies the Java controller listener interface named in the base constructor, logging each ad
 * callback that the Java side invokes by name. Failed receives are logged as errors, onCloseAd
 * returns false, and the adapter lookup returns null to Java.
 */
using UnityEngine;

public class AdsMogoListener : AndroidJavaProxy {
    public AdsMogoListener():base("com.adsmogo.controller.listener.AdsMogoListener") {
	}
	void onInitFinish() {
		Debug.Log("AdsMogoListener onInitFinish");
	}
	void onRequestAd(string adName) {
		Debug.Log("AdsMogoListener onRequestAd " + adName);
	}
	void onRealClickAd() {
		Debug.Log("AdsMogoListener onRealClickAd");
	}
	/// <summary>
	/// arg0 is turned into text through its Java toString so that the log shows its string form.
	/// </summary>
	void onReceiveAd(AndroidJavaObject arg0, string adName) {
		Debug.Log("AdsMogoListener onReceiveAd " + arg0.Call<string>("toString") + ", " + adName);
	}
	void onFailedReceiveAd() {
		Debug.LogError("AdsMogoListener onFailedReceiveAd");
	}
	void onClickAd(string adName) {
		Debug.Log("AdsMogoListener onClickAd " + adName);
	}
	bool onCloseAd() {
		Debug.Log("AdsMogoListener onCloseAd");
		return false;
	}
	void onCloseMogoDialog() {
		Debug.Log("AdsMogoListener onCloseMogoDialog");
	}
	AndroidJavaObject getCustomEvemtPlatformAdapterClass(AndroidJavaObject enumIndex){
		Debug.Log("AdsMogoListener getCustomEvemtPlatformAdapterClass " + enumIndex.Call<string>("toString"));
		return null;
	}
}
