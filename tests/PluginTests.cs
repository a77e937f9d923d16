/*
 * Tests for the season and bear state singletons, language choice, Utility helpers and the
 * platform plugin wrappers. The plugin wrappers are checked through the static fields and log
 * lines they leave, such as Debug.Lines, NativeViews.Shown and the Plugin* classes. Tests that
 * change CurrentUICulture or the season's ChangeDelegate put it back at the end, so later tests
 * start clean.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using com.lormevo.talmenix.plugins;
using Talmenix.Flowers;
using UnityEngine;
using Xunit;

public class PluginTests : GameTest
{
	/// <summary>
	/// Target for the pay page test: the page is given the object name PayReceiver and the method
	/// OnPayResult, and the test reads what arrived.
	/// </summary>
	class PayReceiver : MonoBehaviour
	{
		public string result;
		void OnPayResult(string message) { result = message; }
	}

	[Fact]
	public void BearAndSeasonKeepThePreviousStateAndTellListeners()
	{
		int told = 0;
		StateSeason.Instance.ChangeDelegate += () => told++;
		StateSeason.Instance.ChangeState(SeasonState.Autumn);
		Assert.Equal(SeasonState.Spring, StateSeason.Instance.PreviousState);
		Assert.Equal(SeasonState.Autumn, StateSeason.Instance.CurrentState);
		BearState.Instance.SwitchState += () => told++;
		// The bear is changed to its own current state and its listener still fires, so changing
		// to the same state still notifies and told reaches 2.
		BearState.Instance.ChangeState(BearState.Instance.CurrentState);
		Assert.Equal(BearState.Instance.PreviousState, BearState.Instance.CurrentState);
		Assert.Equal(2, told);
		// Clearing the delegate keeps this counter out of season changes in later tests.
		StateSeason.Instance.ChangeDelegate = null;
	}

	[Theory]
	[InlineData("zh-CN", "zh", "确定要退出吗？")]
	[InlineData("zh-TW", "zht", "確定要退出嗎?")]
	[InlineData("fr-FR", "fr", "Voulez-vous quitter?")]
	[InlineData("de-DE", "en", "Are you sure you want to quit?")]
	public void LanguageOfTheMachinePicksTheStrings(string culture, string code, string quit)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Assert.Equal(code, BabySystem.GetLanguage());
		I18n.changeString(BabySystem.GetLanguage());
		Assert.Equal(quit, I18n.quit);
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
	}

	[Fact]
	public void UtilityRangeCombineBezierAndDeserialize()
	{
		// Over 50 draws, Range(1, 3, 2) must stay within 1..3 and never return its third argument,
		// 2.
		for (int i = 0; i < 50; i++) { Assert.InRange(Utility.Range(1, 3, 2), 1, 3); Assert.NotEqual(2, Utility.Range(1, 3, 2)); }
		AudioClip a = AudioClip.Create("a", 3, 2, 44100, false, false);
		a.SetData(new float[] { 1, 2, 3, 4, 5, 6 }, 0);
		// The null in the middle is skipped. Two 3-sample stereo clips give 6 samples, whose 12
		// floats are the first clip's six values twice.
		AudioClip both = Utility.Combine("both", a, null, a);
		float[] data = new float[12];
		both.GetData(data, 0);
		Assert.Equal(6, both.samples);
		Assert.Equal(new float[] { 1, 2, 3, 4, 5, 6, 1, 2, 3, 4, 5, 6 }, data);
		AudioClip mono = Utility.Combine("mono", AudioClip.Create("m", 3, 1, 22050, false, false), AudioClip.Create("m", 3, 1, 22050, false, false));
		// Two 3-sample mono clips at 22050 Hz give 6 samples and keep one channel and the
		// frequency.
		Assert.Equal(new[] { 6, 1, 22050 }, new[] { mono.samples, mono.channels, mono.frequency });
		Assert.Null(Utility.Combine("none", "Sound/none"));
		Vector3 p0 = Vector3.zero, p3 = new Vector3(3, 0, 0);
		// With control points evenly spaced on a line, t = 1 gives the end point and the length is
		// 3, to 4 decimal places.
		Assert.Equal(p3, Utility.CalculateBezierPoint(p0, new Vector3(1, 0, 0), new Vector3(2, 0, 0), p3, 1f));
		Assert.Equal(3f, Utility.CalculateBezierLength(p0, new Vector3(1, 0, 0), new Vector3(2, 0, 0), p3), 4);
		MemoryStream ms = new MemoryStream();
		// Deserialize must read back exactly what BinaryFormatter wrote.
		new BinaryFormatter().Serialize(ms, new[] { "tudi07", "MeiGui" });
		Assert.Equal(new[] { "tudi07", "MeiGui" }, Utility.Deserialize<string[]>(ms.ToArray()));
	}

	[Fact]
	public void AdsHaveNoAdsAndTellTheListenersByName()
	{
		AdsMOGOAndroidPlugin.addBannerAd(AdsMOGOAndroidPlugin.Bottom, new AdsMogoListener());
		AdsMOGOAndroidPlugin.initInterstitialAd(new AdsMogoInterstitialListener());
		AdsMOGOAndroidPlugin.showInterstitialAd();
		// Only these three lines may contain Listener. The banner listener also gets a failed-ad
		// error, and showInterstitialAd adds no listener line of its own.
		Assert.Equal(new[] { "AdsMogoListener onInitFinish", "ERROR AdsMogoListener onFailedReceiveAd", "AdsMogoInterstitialListener onInitFinish" },
			Debug.Lines.Where(l => l.Contains("Listener")));
		Assert.Equal(80, AdsMOGOAndroidPlugin.Bottom);
		AppXPlugin.AddBannerAd("key", "banner1");
		Assert.Equal("banner1", PluginAppX.Banner);
		AppXPlugin.RemoveBannerAd();
		Assert.Null(PluginAppX.Banner);
	}

	[Fact]
	public void NativeViewsAreShownAndRemovedByIdAndThePayPageAnswersUnpaid()
	{
		int button = ButtonViewPlugin.AddButtonView(0, 0, 10, 10, new byte[4], 4, "Receiver", "OnClick");
		int image = ImageViewPlugin.AddImageView(0, 0, 10, 10, new byte[4], 4);
		// Button and image views share one id space: the ids differ, and removing one leaves the
		// other in NativeViews.Shown.
		Assert.NotEqual(button, image);
		ButtonViewPlugin.RemoveButtonView(button);
		Assert.False(NativeViews.Shown.ContainsKey(button));
		Assert.True(NativeViews.Shown.ContainsKey(image));
		ImageViewPlugin.RemoveImageView(image);
		Assert.False(NativeViews.Shown.ContainsKey(image));

		WebViewPlugin.addWebView(0, 0, 100, 100, "http://localhost/a");
		WebViewPlugin.WebViewLoadUrl("http://localhost/b");
		WebViewPlugin.WebViewHidden(true);
		// The web view keeps the last loaded URL and the hidden flag until it is removed.
		Assert.Equal("http://localhost/b", PluginWebView.Url);
		Assert.True(PluginWebView.Shown && PluginWebView.Hidden);
		WebViewPlugin.RemoveWebView();
		Assert.False(PluginWebView.Shown);
		TalmenixViewPlugin.AddWebView("http://localhost/more", "Receiver", "OnBack");
		Assert.Equal("http://localhost/more", PluginTalmenixView.Url);

		PayReceiver receiver = new GameObject("PayReceiver").AddComponent<PayReceiver>();
		// The pay page must answer "0" to OnPayResult at once, with no time advanced.
		PayForAdsViewPlugin.AddWebView("http://localhost/pay", "PayReceiver", "", "OnPayResult");
		Assert.Equal("0", receiver.result);
	}

	[Fact]
	public void WeChatSharesWithTheAppId()
	{
		WeChatPlugin.ShareText("flowers");
		WeChatPlugin.ShareImage(new byte[] { 1, 2 }, 2);
		Assert.Equal("YOUR_WECHAT_APP_ID", PluginWeChat.APP_ID);
		// Shared keeps the text at index 0 and the image bytes at index 1.
		Assert.Equal("flowers", PluginWeChat.Shared[0]);
		Assert.Equal(new byte[] { 1, 2 }, PluginWeChat.Shared[1]);
	}

	[Fact]
	public void MetaDataIsTypedAsAndroidTypesIt()
	{
		string manifest = Path.Combine(Path.GetTempPath(), "flowers-manifest.xml");
		File.WriteAllText(manifest, "<manifest xmlns:android=\"http://schemas.android.com/apk/res/android\" package=\"org.example.garden\"><application>"
			+ "<meta-data android:name=\"ads\" android:value=\"true\"/><meta-data android:name=\"level\" android:value=\"1\"/>"
			+ "<meta-data android:name=\"speed\" android:value=\"1.5\"/><meta-data android:name=\"title_en\" android:value=\"Garden\"/>"
			+ "</application></manifest>");
		// The manifest is written to a temporary file and found through ANDROID_MANIFEST; it holds
		// one meta-data value of each kind.
		System.Environment.SetEnvironmentVariable("ANDROID_MANIFEST", manifest);
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		Assert.True(ApplicationMetaData.getBoolean("ads"));
		Assert.Equal(1, ApplicationMetaData.getInt("level"));
		Assert.Equal(1.5f, ApplicationMetaData.getFloat("speed"));
		// level was written as an int, so getFloat falls back to its default of 7 instead of
		// converting 1; speed likewise gives getDouble's default of 2.0.
		Assert.Equal(7f, ApplicationMetaData.getFloat("level", 7f));
		Assert.Equal(2.0, ApplicationMetaData.getDouble("speed", 2.0));
		Assert.Equal("none", ApplicationMetaData.getString("absent", "none"));
		// Under en-US, getStringI18n reads title_en; plain getString finds no title key and
		// returns an empty string.
		Assert.Equal("Garden", ApplicationMetaData.getStringI18n("title"));
		Assert.Equal("", ApplicationMetaData.getString("title"));
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
	}
}
