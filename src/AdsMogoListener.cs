using UnityEngine;

/// <summary>
/// Java calls these methods by name through the proxy, so each name and parameter list must match
/// the listener interface exactly, misspellings included.
/// </summary>
public class AdsMogoListener : AndroidJavaProxy {
    public AdsMogoListener():base("com.adsmogo.controller.listener.AdsMogoListener") {
	}
	void onInitFinish() {
		Debug.Log("AdsMogoListener onInitFinish");
	}
	void onRequestAd(string arg0) {
		Debug.Log("AdsMogoListener onRequestAd " + arg0);
	}
	void onRealClickAd() {
		Debug.Log("AdsMogoListener onRealClickAd");
	}
	void onReceiveAd(AndroidJavaObject arg0, string arg1) {
		Debug.Log("AdsMogoListener onReceiveAd " + arg0.Call<string>("toString") + ", " + arg1);
	}
	void onFailedReceiveAd() {
		Debug.LogError("AdsMogoListener onFailedReceiveAd");
	}
	void onClickAd(string arg0) {
		Debug.Log("AdsMogoListener onClickAd " + arg0);
	}
	bool onCloseAd() {
		Debug.Log("AdsMogoListener onCloseAd");
		return false;
	}
	void onCloseMogoDialog() {
		Debug.Log("AdsMogoListener onCloseMogoDialog");
	}
	AndroidJavaObject getCustomEvemtPlatformAdapterClass(AndroidJavaObject arg0){
		Debug.Log("AdsMogoListener getCustomEvemtPlatformAdapterClass " + arg0.Call<string>("toString"));
		return null;
	}
}
