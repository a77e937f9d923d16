/*
 * Forwards a URL plus three optional string arguments, each defaulting to empty, to the static
 * addWebView method of the Java plugin class bound in the static constructor.
 */
using UnityEngine;

public class PayForAdsViewPlugin
{
	static AndroidJavaClass payForAdsViewPlugin;
	static PayForAdsViewPlugin()
	{
		payForAdsViewPlugin = new AndroidJavaClass ("com.lormevo.talmenix.plugins.PluginPayForAdsView");
	}
	///显示获得游戏或解锁全部的webView
	public static void AddWebView (string url, string obj = "", string backMethod = "",string payResultMethod = "")
	{
		payForAdsViewPlugin.CallStatic ("addWebView", url, obj, backMethod,payResultMethod);
	}
}
