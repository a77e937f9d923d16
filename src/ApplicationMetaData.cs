/*
 * Reads the application's manifest meta-data Bundle once, in the static constructor, and exposes
 * typed getters over it. Each getter forwards to the matching Bundle method, which returns the
 * given default when the key is absent. The I18n variants first append an underscore and the
 * language from BabySystem.GetLanguage to the key.
 */
using UnityEngine;
/// <summary>
/// AndroidManifest.xml meta-data
/// <meta-data android:name="x" android:value="x" />
/// </summary>
public class ApplicationMetaData
{
	static AndroidJavaObject metaDataBundle;
	/// <summary>
	/// Runs on first use of any getter, so the Activity and the package name must already be
	/// available by then.
	/// </summary>
	static ApplicationMetaData()
	{
		string packageName = PlatformSystemAndroidPlugin.getPackageName();
		AndroidJavaClass clsPackageManager = new AndroidJavaClass("android.content.pm.PackageManager");
		var pm = BaseSDK.currentActivity.Call<AndroidJavaObject>("getPackageManager");
		// Without the GET_META_DATA flag, the returned ApplicationInfo would not carry the
		// metaData Bundle.
		var applicationInfo = pm.Call<AndroidJavaObject>("getApplicationInfo", packageName, clsPackageManager.GetStatic<int>("GET_META_DATA"));
		metaDataBundle = applicationInfo.Get<AndroidJavaObject>("metaData");
	}
	public static bool getBoolean(string key, bool defaultValue = false)
	{
		return metaDataBundle.Call<bool>("getBoolean", key, defaultValue);
	}
	public static int getInt(string key, int defaultValue = 0)
	{
		return metaDataBundle.Call<int>("getInt", key, defaultValue);
	}
	public static float getFloat(string key, float defaultValue = 0)
	{
		return metaDataBundle.Call<float>("getFloat", key, defaultValue);
	}
	public static double getDouble(string key, double defaultValue = 0)
	{
		return metaDataBundle.Call<double>("getDouble", key, defaultValue);
	}
	public static string getString(string key, string defaultValue = "")
	{
		return metaDataBundle.Call<string>("getString", key, defaultValue);
	}
	public static bool getBooleanI18n(string key, bool defaultValue = false)
	{
		// For key "banner" and a language of "en", the Bundle is queried for "banner_en"; the
		// plain key is not tried as a fallback.
		return metaDataBundle.Call<bool>("getBoolean", key + "_" + BabySystem.GetLanguage(), defaultValue);
	}
	public static int getIntI18n(string key, int defaultValue = 0)
	{
		return metaDataBundle.Call<int>("getInt", key + "_" + BabySystem.GetLanguage(), defaultValue);
	}
	public static float getFloatI18n(string key, float defaultValue = 0)
	{
		return metaDataBundle.Call<float>("getFloat", key + "_" + BabySystem.GetLanguage(), defaultValue);
	}
	public static double getDoubleI18n(string key, double defaultValue = 0)
	{
		return metaDataBundle.Call<double>("getDouble", key + "_" + BabySystem.GetLanguage(), defaultValue);
	}
	public static string getStringI18n(string key, string defaultValue = "")
	{
		return metaDataBundle.Call<string>("getString", key + "_" + BabySystem.GetLanguage(), defaultValue);
	}
}
