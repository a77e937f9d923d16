// Stand-ins for the game's Java plugins (com.lormevo.talmenix.plugins): device views, ads, WeChat,
// the payment page and analytics. None shows, shares, pays or reports anything: each keeps what it
// was told and logs the call.
using System.Collections.Generic;
using UnityEngine;

namespace com.lormevo.talmenix.plugins
{
	/// <summary>Views on the device screen, by id; Add returns a new id that Remove takes away.</summary>
	public class NativeViews
	{
		static int lastId;
		public static readonly Dictionary<int, string> Shown = new Dictionary<int, string>();

		internal static int Add(string what)
		{
			Shown[++lastId] = what;
			Debug.Log("show view " + lastId + ": " + what);
			return lastId;
		}

		internal static void Remove(int id)
		{
			Shown.Remove(id);
			Debug.Log("remove view " + id);
		}
	}

	public class PluginButtonView
	{
		public static int AddButtonView(int x, int y, int width, int height, byte[] image, int length, string obj, string func)
		{
			return NativeViews.Add("button " + x + "," + y + " " + width + "x" + height + " -> " + obj + "." + func);
		}

		public static void RemoveButtonView(int id) { NativeViews.Remove(id); }
	}

	public class PluginImageView
	{
		public static int AddImageView(int x, int y, int width, int height, byte[] image, int length)
		{
			return NativeViews.Add("image " + x + "," + y + " " + width + "x" + height);
		}

		public static void RemoveImageView(int id) { NativeViews.Remove(id); }
	}

	public class PluginWebView
	{
		public static string Url;
		public static bool Shown, Hidden, Paused;

		public static void addWebView(int x, int y, int width, int height, string url) { Shown = true; loadUrl(url); }
		public static void removeWebView() { Shown = false; Debug.Log("web view removed"); }
		public static void loadUrl(string url) { Url = url; Debug.Log("web view loads " + url); }
		public static void WebViewStopLoading() { Debug.Log("web view stops loading " + Url); }
		public static void WebViewReload() { Debug.Log("web view reloads " + Url); }
		public static void WebViewGoBack() { Debug.Log("web view goes back"); }
		public static void WebViewGoForward() { Debug.Log("web view goes forward"); }
		public static void hiddenWebView(bool isHidden) { Hidden = isHidden; Debug.Log("web view hidden " + isHidden); }
		public static void pauseWebView(bool isPause) { Paused = isPause; Debug.Log("web view paused " + isPause); }
	}

	public class PluginTalmenixView
	{
		public static string Url;
		public static void addWebView(string url, string obj, string func) { Url = url; Debug.Log("more-apps page " + url); }
	}

	/// <summary>A payment page that takes no payment: it answers "0" (unpaid) to the result method,
	/// through UnitySendMessage. Only a test's own call may set Paid, which answers "1".</summary>
	public class PluginPayForAdsView
	{
		public static string Url;
		public static bool Paid;

		public static void addWebView(string url, string obj, string backMethod, string payResultMethod)
		{
			Url = url;
			Debug.Log("pay page " + url);
			if (payResultMethod != "") { GameObject.Find(obj).SendMessage(payResultMethod, Paid ? "1" : "0"); }
		}
	}

	public class PluginWeChat
	{
		public static string APP_ID;
		public static readonly List<object> Shared = new List<object>();

		public static void shareText(string text) { Shared.Add(text); Debug.Log("WeChat " + APP_ID + " shares text " + text); }
		public static void shareImage(byte[] data, int length) { Shared.Add(data); Debug.Log("WeChat " + APP_ID + " shares an image of " + length + " bytes"); }
	}

	public class PluginAppX
	{
		public static string Banner;
		public static void addBannerAd(string apiKey, string adId, int size) { Banner = adId; Debug.Log("banner " + adId + " size " + size); }
		public static void removeBannerAd() { Banner = null; Debug.Log("banner removed"); }
	}

	/// <summary>An ad network with no ads: it tells the listener onInitFinish, and for a banner
	/// onFailedReceiveAd, through the proxy.</summary>
	public class PluginAdsMOGO
	{
		public int Gravity;
		public bool Visible = true;

		static void Tell(AndroidJavaProxy listener, string method)
		{
			if (listener != null) { listener.Invoke(method, new object[0]); }
		}

		public void addBannerAd(string appId, int gravity, AndroidJavaProxy listener)
		{
			Gravity = gravity;
			Tell(listener, "onInitFinish");
			Tell(listener, "onFailedReceiveAd");
		}

		public void setMogoVisibility(bool visible) { Visible = visible; }
		public void mogoClearThread() { Debug.Log("ads thread cleared"); }
		public void initInterstitialAd(string appId, AndroidJavaProxy listener) { Tell(listener, "onInitFinish"); }
		public void showInterstitialAd() { Debug.Log("no interstitial ad to show"); }
		public void cancelInterstitialAd() { Debug.Log("interstitial ad cancelled"); }
		public void removeInterstitial() { Debug.Log("interstitial ad removed"); }
	}

	/// <summary>Analytics: counts the events and keeps the ones begun and not yet ended.</summary>
	public class PluginAnalytics
	{
		public static readonly Dictionary<string, int> Counts = new Dictionary<string, int>();
		public static readonly HashSet<string> Begun = new HashSet<string>();

		public static void onEvent(string name)
		{
			int n;
			Counts.TryGetValue(name, out n);
			Counts[name] = n + 1;
			Debug.Log("event " + name);
		}

		public static void onEventBegin(string name) { Begun.Add(name); }
		public static void onEventEnd(string name) { Begun.Remove(name); }
	}
}
