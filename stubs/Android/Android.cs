// Stand-in for the Android framework classes the wrappers reach by name: android.view.Gravity,
// android.content.pm.PackageManager, android.os.Bundle and com.unity3d.player.UnityPlayer. The
// activity's package name and meta-data come from an AndroidManifest.xml whose path is the
// ANDROID_MANIFEST setting (default AndroidManifest.xml in the working folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace android.view
{
	public class Gravity
	{
		public static int TOP = 48;
		public static int BOTTOM = 80;
		public static int LEFT = 3;
		public static int RIGHT = 5;
		public static int CENTER = 17;
	}
}

namespace android.os
{
	/// <summary>Each getter gives the default when the key is absent or holds another type.</summary>
	public class Bundle
	{
		internal Dictionary<string, object> values = new Dictionary<string, object>();
		T Get<T>(string key, T defaultValue) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
		public bool getBoolean(string key, bool defaultValue) { return Get(key, defaultValue); }
		public int getInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public float getFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public double getDouble(string key, double defaultValue) { return Get(key, defaultValue); }
		public string getString(string key, string defaultValue) { return Get(key, defaultValue); }
	}
}

namespace android.content.pm
{
	public class ApplicationInfo
	{
		public android.os.Bundle metaData;
	}

	public class PackageManager
	{
		public static int GET_META_DATA = 128;
		static readonly XNamespace Ns = "http://schemas.android.com/apk/res/android";
		internal XDocument manifest;

		// Values are typed as Android types them: true/false, whole numbers, decimals, else text.
		static object Typed(string value)
		{
			int i;
			float f;
			if (value == "true" || value == "false") { return value == "true"; }
			if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) { return i; }
			if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) { return f; }
			return value;
		}

		public ApplicationInfo getApplicationInfo(string packageName, int flags)
		{
			if (packageName != (string)manifest.Root.Attribute("package")) { throw new Exception("NameNotFoundException: " + packageName); }
			ApplicationInfo info = new ApplicationInfo();
			if ((flags & GET_META_DATA) == 0) { return info; }
			info.metaData = new android.os.Bundle();
			foreach (XElement e in manifest.Root.Descendants("meta-data"))
			{
				info.metaData.values[(string)e.Attribute(Ns + "name")] = Typed((string)e.Attribute(Ns + "value"));
			}
			return info;
		}
	}
}

namespace android.app
{
	public class Activity
	{
		android.content.pm.PackageManager packageManager = new android.content.pm.PackageManager
		{
			manifest = XDocument.Load(Environment.GetEnvironmentVariable("ANDROID_MANIFEST") ?? "AndroidManifest.xml")
		};

		public string getPackageName() { return (string)packageManager.manifest.Root.Attribute("package"); }
		public android.content.pm.PackageManager getPackageManager() { return packageManager; }
	}
}

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static android.app.Activity currentActivity = new android.app.Activity();
	}
}
