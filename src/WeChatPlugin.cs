/*
 * Binds to the Java share plugin class and sets its static APP_ID field in the static constructor,
 * so the field is assigned before any share call; then forwards text, or image bytes with a
 * length.
 */
using UnityEngine;

public class WeChatPlugin
{
	static AndroidJavaClass pluginWeChat;
	static WeChatPlugin()
	{
		pluginWeChat = new AndroidJavaClass ("com.lormevo.talmenix.plugins.PluginWeChat");
		pluginWeChat.SetStatic<string> ("APP_ID", "YOUR_WECHAT_APP_ID");
	}
	//微信分享文本
	public static void ShareText (string text)
	{
		pluginWeChat.CallStatic ("shareText", text);
	}
	//微信分享图片
	public static void ShareImage (byte[] data, int length)
	{
		pluginWeChat.CallStatic ("shareImage", data, length);
	}
}
