/*
 * Exposes banner and interstitial ad controls to Unity code by forwarding each static call to a
 * same-named method on one Java plugin object, through Unity's Android JNI bridge. A static
 * constructor creates that object once and copies Android Gravity constants into properties, so
 * callers can pass them to addBannerAd as the banner's placement.
 */
using UnityEngine;

public class AdsMOGOAndroidPlugin
{
    private static AndroidJavaObject pluginAdsMOGO;

    public static int Top { get; private set; }

    public static int Bottom { get; private set; }

    public static int Left { get; private set; }

    public static int Right { get; private set; }

    public static int Center { get; private set; }

    /// <summary>
    /// Runs before the first access to any member, so pluginAdsMOGO exists before any forwarding
    /// call uses it.
    /// </summary>
    static AdsMOGOAndroidPlugin()
    {
        pluginAdsMOGO = new AndroidJavaObject("com.lormevo.talmenix.plugins.PluginAdsMOGO");

        AndroidJavaClass jclass = new AndroidJavaClass("android.view.Gravity");
        // Gravity values are read from Android at runtime rather than hard-coded; being bit flags,
        // they can be combined with |.
        Top = jclass.GetStatic<int>("TOP");
        Bottom = jclass.GetStatic<int>("BOTTOM");
        Left = jclass.GetStatic<int>("LEFT");
        Right = jclass.GetStatic<int>("RIGHT");
        Center = jclass.GetStatic<int>("CENTER");
    }

    public static void addBannerAd(int gravity, AdsMogoListener adsMogoListener = null)
    {
        // The listener defaults to null and is placed in the argument array as given.
        pluginAdsMOGO.Call("addBannerAd", new object[]{ "YOUR_ADSMOGO_APP_ID", gravity, adsMogoListener });
    }

    public static void setMogoVisibility(bool visible)
    {
        pluginAdsMOGO.Call("setMogoVisibility", new object[]{ visible });
    }

    public static void mogoClearThread()
    {
        // An empty argument array matches the Java method's parameterless overload.
        pluginAdsMOGO.Call("mogoClearThread", new object[0]);
    }

    public static void initInterstitialAd(AdsMogoInterstitialListener adsMogoInterstitialListener = null)
    {
        pluginAdsMOGO.Call("initInterstitialAd", new object[]{ "YOUR_ADSMOGO_APP_ID", adsMogoInterstitialListener });
    }

    public static void showInterstitialAd()
    {
        pluginAdsMOGO.Call("showInterstitialAd", new object[0]);
    }

    public static void cancelInterstitialAd()
    {
        pluginAdsMOGO.Call("cancelInterstitialAd", new object[0]);
    }

    public static void removeInterstitial()
    {
        pluginAdsMOGO.Call("removeInterstitial", new object[0]);
    }
}
