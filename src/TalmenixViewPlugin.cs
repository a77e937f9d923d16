/*
 * Binds once to a Java plugin class and forwards a URL with two pass-through strings to its static
 * addWebView method.
 */
using UnityEngine;

public class TalmenixViewPlugin
{
	static AndroidJavaClass talmenixViewPlugin;
	static TalmenixViewPlugin()
	{
		talmenixViewPlugin = new AndroidJavaClass ("com.lormevo.talmenix.plugins.PluginTalmenixView");
	}
	//显示webView
	public static void AddWebView (string url, string obj, string func)
	{
		talmenixViewPlugin.CallStatic ("addWebView", url, obj, func);
	}
}
