/*
 * Forwards banner-ad calls to a static Android Java plugin class, and does nothing in the Mac or
 * Windows editor.
 */
using UnityEngine;

public class AppXPlugin
{
	private static AndroidJavaClass PluginAppX;
	
	static AppXPlugin()
	{
		// In the editor the Java class is never bound, so each method repeats this check to avoid
		// touching a null field.
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
		{
			PluginAppX = new AndroidJavaClass("com.lormevo.talmenix.plugins.PluginAppX");
		}
	}
	
	public static void AddBannerAd(string apiKey, string adId, BANNER_SIZE size=BANNER_SIZE.SIZE_320X50)
	{
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
		{
			// The size goes over as its int value, e.g. SIZE_FLEXIBLE as 1.
			PluginAppX.CallStatic("addBannerAd", apiKey, adId, (int)size);
		}
	}
	
	public static void RemoveBannerAd()
	{
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
		{
			PluginAppX.CallStatic("removeBannerAd");
		}
	}
	
	public enum BANNER_SIZE {
		SIZE_320X50 = 0,
		SIZE_FLEXIBLE = 1,
	}
	
}
