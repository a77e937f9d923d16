/*
 * Binds once to the Java button-view plugin class and forwards add and remove calls to its static
 * methods; AddButtonView returns an int id, and RemoveButtonView takes that id to remove the same
 * button.
 */
using UnityEngine;

public class ButtonViewPlugin
{
	static AndroidJavaClass pluginButtonView;
	static ButtonViewPlugin()
	{
		pluginButtonView = new AndroidJavaClass ("com.lormevo.talmenix.plugins.PluginButtonView");
	}
	//显示Button
	public static int AddButtonView (int x, int y, int width, int height, byte[] imageChar, int length ,string obj, string func)
	{
		return pluginButtonView.CallStatic<int> ("AddButtonView", x, y, width, height ,imageChar, length,obj, func);
	}
	//隐藏Button
	public static void RemoveButtonView (int id)
	{
		pluginButtonView.CallStatic ("RemoveButtonView", id);
	}
}
