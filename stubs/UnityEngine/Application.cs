// Stand-in for Unity's Debug, Application, PlayerPrefs and Resources. PlayerPrefs live in a JSON
// file whose path is the PLAYERPREFS_PATH setting (default PlayerPrefs.json in the working folder);
// Resources.Load reads the asset table that the host fills (Host.Asset).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android }

	public enum SystemLanguage
	{
		Chinese, ChineseSimplified, ChineseTraditional, English, French, German, Japanese, Korean,
		Portuguese, Russian, Spanish, Unknown
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public static class Debug
	{
		/// <summary>Everything logged so far (the stand-in's own).</summary>
		public static readonly List<string> Lines = new List<string>();
		public static void Log(object message) { Write(Convert.ToString(message)); }
		public static void LogError(object message) { Write("ERROR " + message); }
		public static void LogException(Exception exception) { Write("EXCEPTION " + exception); }
		static void Write(string line) { Lines.Add(line); Console.WriteLine(line); }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// The machine's UI culture, by its English name: "Chinese (Traditional)" is ChineseTraditional.
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo c = CultureInfo.CurrentUICulture;
				while (!c.IsNeutralCulture && !c.Equals(CultureInfo.InvariantCulture)) { c = c.Parent; }
				SystemLanguage language;
				string name = c.EnglishName.Replace(" ", "").Replace("(", "").Replace(")", "");
				return Enum.TryParse(name, out language) ? language : SystemLanguage.Unknown;
			}
		}

		/// <summary>Runs the scene builder registered under that name at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.LoadLevel(name); }
	}

	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
		}

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.json"; } }
		static Store store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();

		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return store.Strings.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetString(string key, string value) { store.Ints.Remove(key); store.Strings[key] = value; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			int v;
			return store.Ints.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value) { store.Strings.Remove(key); store.Ints[key] = value; }
		public static void DeleteAll() { store = new Store(); }
		public static void Save()
		{
			JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
			File.WriteAllText(FilePath, JsonSerializer.Serialize(store, options));
		}
	}

	public static class Resources
	{
		/// <summary>A path missing from the asset table gives null, as in Unity.</summary>
		public static Object Load(string path)
		{
			Object o;
			return Host.assets.TryGetValue(path, out o) ? o : null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}
}
