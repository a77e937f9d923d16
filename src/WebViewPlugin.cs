/*
 * Thin static wrapper over a Java web-view plugin class: each method forwards its arguments to one
 * static Java method and returns nothing, so results and load status are not reported back here.
 */
using UnityEngine;

public class WebViewPlugin
{
	static AndroidJavaClass pluginWebView;
	static WebViewPlugin()
	{
		pluginWebView = new AndroidJavaClass ("com.lormevo.talmenix.plugins.PluginWebView");
	}
	//显示webView
	public static void addWebView (int x, int y, int width, int height,string url)
	{
		pluginWebView.CallStatic ("addWebView", x, y, width, height,url);
	}
	//隐藏webView
	public static void RemoveWebView ()
	{
		pluginWebView.CallStatic ("removeWebView");
	}
	//网页请求网址
	public static void WebViewLoadUrl (string url)
	{
		pluginWebView.CallStatic ("loadUrl",url);
	}
	
	//中断当前网页资料的下载;
	public static void WebViewStopLoading ()
	{
		pluginWebView.CallStatic ("WebViewStopLoading");
	}
	//重新载入现有网页资料;
	public static void WebViewReload ()
	{
		pluginWebView.CallStatic ("WebViewReload");
	}
	//回到前一个历史网页;
	public static void WebViewGoBack ()
	{
		pluginWebView.CallStatic ("WebViewGoBack");
	}
	//前往下一个历史网页;
	public static void WebViewGoForward ()
	{
		pluginWebView.CallStatic ("WebViewGoForward");
	}
	//显示或隐藏webview
	public static void WebViewHidden(bool isHidden){
		pluginWebView.CallStatic("hiddenWebView",isHidden);
	}
	//暂停，播放webview
	public static void WebViewPause(bool isPause){
		pluginWebView.CallStatic("pauseWebView",isPause);
	}
}
