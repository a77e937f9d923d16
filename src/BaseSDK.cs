/*
 * Gives the running Unity Android activity, looked up anew on each read.
 */
using UnityEngine;

public class BaseSDK
{
	//当前的Activity
	public static AndroidJavaObject currentActivity
	{
		get
		{
			return new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");
		}
	}
}
