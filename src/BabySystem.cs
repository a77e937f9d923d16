/*
 * Forwards analytics events to a Java plugin class through one AndroidJavaClass, created in the
 * static constructor, and maps the system language to a short code.
 */
using UnityEngine;

public class BabySystem
{
	static AndroidJavaClass pluginAnalytics;
	static BabySystem()
	{
		pluginAnalytics = new AndroidJavaClass ("com.lormevo.talmenix.plugins.PluginAnalytics");
	}
	//统计事件次数
	public static void EventCount (string eventName)
	{
		pluginAnalytics.CallStatic ("onEvent", eventName);
	}
	//事件开始
	public static void EventBegin (string eventName)
	{
		pluginAnalytics.CallStatic ("onEventBegin", eventName);
	}
	//事件结束
	public static void EventEnd (string eventName)
	{
		pluginAnalytics.CallStatic ("onEventEnd", eventName);
	}
	//系统语言，对应I18n.changeString的参数
	public static string GetLanguage ()
	{
		// Chinese and ChineseSimplified both give zh. Any language not listed, English included,
		// falls back to en.
		switch (Application.systemLanguage)
		{
		case SystemLanguage.Chinese:
		case SystemLanguage.ChineseSimplified:
			return "zh";
		case SystemLanguage.ChineseTraditional:
			return "zht";
		case SystemLanguage.French:
			return "fr";
		case SystemLanguage.Japanese:
			return "ja";
		case SystemLanguage.Korean:
			return "ko";
		case SystemLanguage.Russian:
			return "ru";
		case SystemLanguage.Portuguese:
			return "pt";
		default:
			return "en";
		}
	}
}
