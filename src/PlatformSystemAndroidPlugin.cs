/// <summary>
/// Asks the current Android activity for its package name through a Java call.
/// </summary>
public class PlatformSystemAndroidPlugin
{
	//应用包名
	public static string getPackageName ()
	{
		return BaseSDK.currentActivity.Call<string> ("getPackageName");
	}
}
