/*
 * Binds once to the Java image-view plugin class and forwards calls to it; AddImageView passes the
 * image bytes with a separate length and returns the int id that RemoveImageView later takes.
 */
using UnityEngine;

public class ImageViewPlugin
{
	static AndroidJavaClass pluginImageView;
	static ImageViewPlugin()
	{
		pluginImageView = new AndroidJavaClass ("com.lormevo.talmenix.plugins.PluginImageView");
	}
	//显示Image
	public static int AddImageView (int x, int y, int width, int height, byte[] imageChar, int length)
	{
		return pluginImageView.CallStatic<int> ("AddImageView", x, y, width, height ,imageChar, length);
	}
	//隐藏Image
	public static void RemoveImageView (int id)
	{
		pluginImageView.CallStatic ("RemoveImageView", id);
	}
}
