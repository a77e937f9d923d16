/*
 * Scene tests that load Welcome, FlowerScene or CangKu, drive input with Host.Click and Host.Tap,
 * and check loads, face textures, animator flags, camera moves and walking agents over time. Some
 * assertions read log lines from Debug.Lines and analytics from PluginAnalytics. One reads a
 * private field by reflection to count the points already drawn.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.lormevo.talmenix.plugins;
using Talmenix.Flowers;
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
	[Fact]
	public void StartButtonLoadsFlowerSceneHalfASecondAfterOneClick()
	{
		Load("Welcome");
		GameObject button = GameObject.Find("UI Root/StartButton");
		// Two clicks must start only one load: the click log line and LoadLevel each appear once.
		Host.Click(button);
		Host.Click(button);
		Assert.Contains("Play页", PluginAnalytics.Begun);
		// The scene switches between 0.4 s and 0.6 s after the click, and by then the Play entry
		// has left PluginAnalytics.Begun.
		Host.Run(0.4f);
		Assert.Equal("Welcome", Host.LoadedScene);
		Host.Run(0.2f);
		Assert.Equal("FlowerScene", Host.LoadedScene);
		Assert.DoesNotContain("Play页", PluginAnalytics.Begun);
		Assert.Single(Debug.Lines, l => l.Contains("00点击开始"));
		Assert.Single(Debug.Lines, l => l == "LoadLevel FlowerScene");
	}

	[Fact]
	public void InsectShowsEveryFaceOnceInSixTaps()
	{
		Load("Welcome");
		Renderer face = GameObject.Find("Insect/Face").renderer;
		HashSet<string> faces = new HashSet<string>();
		// Six taps on Bone141 must show six distinct face textures, so the face cycles through its
		// set without repeating.
		for (int i = 0; i < 6; i++)
		{
			Host.Tap(GameObject.Find("Insect/Bone141"));
			faces.Add(face.material.mainTexture.name);
		}
		Assert.Equal(6, faces.Count);
		// After a tap on the insect itself, the face holds for at least 4 s and has changed by 5.1
		// s.
		Host.Tap(GameObject.Find("Insect"));
		Texture shown = face.material.mainTexture;
		Host.Run(4f);
		Assert.Same(shown, face.material.mainTexture);
		Host.Run(1.1f);
		Assert.NotSame(shown, face.material.mainTexture);
	}

	[Fact]
	public void SeedBarLaysSeedsOutByOrderAndSelectsOnClick()
	{
		// ZiSeZhongZiUI is saved with 3, and the bar then lists it third, after HongSe and
		// HuangSe.
		PlayerPrefs.SetInt("ZiSeZhongZiUI", 3);
		Load("FlowerScene");
		Assert.Equal(new[] { "HongSeZhongZiUI", "HuangSeZhongZiUI", "ZiSeZhongZiUI" }, ZhongZiUI.ShowZhongZiUIs.Select(t => t.name));
		Transform bar = GameObject.Find("UI Root/ZhongZiUIPar/ZhongZiUI").transform;
		Transform ziSe = bar.Find("ZiSeZhongZiUI");
		Assert.Equal(bar.Find("pos3").localPosition, ziSe.localPosition);
		Assert.False(bar.Find("pos3").gameObject.activeSelf);
		Assert.True(bar.Find("pos4").gameObject.activeSelf);
		Assert.Equal(ZhongZiUIType.Show, ziSe.GetComponent<ZhongZiUIChild>().zhongZiType);
		// LanSe, which was never saved, stays Hidden.
		Assert.Equal(ZhongZiUIType.Hidden, bar.Find("LanSeZhongZiUI").GetComponent<ZhongZiUIChild>().zhongZiType);

		// A click moves SelectZhongZiUI onto the seed and sets the static IsSelectZhongZiUI. The
		// seed shrinks below 0.9 within 0.5 s, and CloseSelectUI undoes both.
		Host.Click(ziSe.gameObject);
		Transform select = bar.Find("SelectZhongZiUI");
		Assert.True(select.gameObject.activeSelf && ZhongZiUIChild.IsSelectZhongZiUI);
		Assert.Equal(ziSe.position, select.position);
		Host.Run(0.5f);
		Assert.True(ziSe.localScale.x < 0.9f);
		ZhongZiUI.CloseSelectUI();
		Assert.False(select.gameObject.activeSelf || ZhongZiUIChild.IsSelectZhongZiUI);
	}

	[Fact]
	public void WarehouseCameraZoomsOnATappedFlowerAndBack()
	{
		Load("CangKu");
		Transform cam = Camera.main.transform;
		Vector3 start = cam.position;
		GameObject meiGui = GameObject.Find("Flowers/MeiGui"), heHua = GameObject.Find("Flowers/HeHua");
		Host.Tap(meiGui);
		Host.Frame();
		// The tap on HeHua during the first zoom is ignored: after 3 s the camera sits at MeiGui's
		// offset with a narrower view, and the summary shows MeiGui.
		Host.Tap(heHua);
		// GameObject.Find skips inactive objects, so this shows the three are hidden during the
		// zoom; they are checked as active again after ExistFangDaJingEvent.
		Assert.False(GameObject.Find("UI Root/Panel") != null || GameObject.Find("UI Root/FlowerCount") != null || GameObject.Find("UI Root/TextCamera") != null);
		Host.Run(3f);
		Assert.True(Vector3.Distance(cam.position, meiGui.transform.position + new Vector3(0, 0.082f, 0.425f)) < 0.02f);
		Assert.True(Camera.main.fieldOfView < 45f);
		CangKuUI ui = CangKuUI.Instance;
		Assert.True(ui.FlowerSummary.gameObject.activeSelf && ui.Panel.activeSelf);
		Assert.Equal("MeiGui", ui.FlowerSummary.spriteName);
		// A tap while zoomed in is also ignored. Leaving through ExistFangDaJingEvent brings the
		// camera back to its start within 3 s and turns the gesture raycaster on again.
		Host.Tap(heHua);
		Host.Run(3f);
		ui.ExistFangDaJingEvent();
		Assert.True(ui.FlowerCount.activeSelf && ui.TextCamera.activeSelf && ui.EnergyCamera.activeSelf);
		Host.Run(3f);
		Assert.True(Vector3.Distance(cam.position, start) < 0.02f);
		Assert.True(GameObject.Find("FingerGestures").GetComponent<ScreenRaycaster>().enabled);
	}

	[Fact]
	public void QiQiGreetsOnTapAndSwitchesIdleAndRandomClips()
	{
		Load("FlowerScene");
		GameObject qiQi = CharacterManagerController.Instance.QiQi;
		qiQi.SetActive(true);
		Animator animator = qiQi.GetComponent<Animator>();
		Host.Frame();
		// A tap on MiaoMiao must not set QiQi's greeting flag; only a tap on QiQi does, and it is
		// logged.
		Host.Tap(GameObject.Find("MiaoMiao"));
		Assert.False(animator.GetBool("jiaohua_dianji"));
		Host.Tap(qiQi);
		Assert.True(animator.GetBool("jiaohua_dianji"));
		Assert.Contains(Debug.Lines, l => l.Contains("02点击奇奇打招呼"));
		animator.Play("jiaohua_daiji");
		// In jiaohua_daiji the random flag is set between 1.9 s and 2.1 s, together with
		// EffectsWater.
		Host.Run(1.9f);
		Assert.False(animator.GetBool("jiaohua_suiji"));
		Host.Run(0.2f);
		Assert.True(animator.GetBool("jiaohua_suiji") && qiQi.transform.Find("EffectsWater").gameObject.activeSelf);
		animator.Play("jiaohua_suiji");
		// In jiaohua_suiji, after 1.1 s jiaohua_daiji1 is set and jiaohua_suiji is cleared.
		Host.Run(1.1f);
		Assert.True(animator.GetBool("jiaohua_daiji1"));
		Assert.False(animator.GetBool("jiaohua_suiji"));
	}

	[Fact]
	public void WalkersAndTheFlowerCameraReachTheirTargets()
	{
		Load("Welcome");
		NavMeshAgent cat = GameObject.Find("MiaoMiao").GetComponent<NavMeshAgent>();
		Vector3 first = cat.destination;
		// One point drawn in Start: the pending path is not taken for an arrival.
		Assert.Single((System.Collections.Hashtable)typeof(miaomiao).GetField("wentPos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cat.GetComponent<miaomiao>()));
		Host.Run(3f); // first point reached (< 2 s) and at most five drawn, so none repeats
		Assert.NotEqual(first, cat.destination);
		Assert.Contains(cat.destination, cat.GetComponent<miaomiao>().RandomPos.Select(t => t.position));

		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(3, 0, 4);
		GameObject capsule = new GameObject("Capsule");
		capsule.AddComponent<NavMeshAgent>();
		capsule.AddComponent<CapsuleController>().target = target.transform;
		GameObject flowerCamera = new GameObject("FlowerCamera");
		flowerCamera.AddComponent<FlowerCameraController>().SetCameraFeature(true, new Vector3(0, 2, -2), Quaternion.identity, Time.time);
		// The capsule must reach its target, 5 away at (3, 0, 4), within 3.5 s, and the flower
		// camera must reach the position given to SetCameraFeature.
		Host.Run(3.5f);
		Assert.Equal(target.transform.position, capsule.transform.position);
		Assert.Equal(new Vector3(0, 2, -2), flowerCamera.transform.position);

		Load("FlowerScene");
		Transform miao = GameObject.Find("MiaoMiao").transform;
		// Sampled every 0.5 s for 30 s, MiaoMiao must stay within 1 of the origin on x and z, yet
		// end away from the origin.
		for (int i = 0; i < 60; i++)
		{
			Host.Run(0.5f);
			Assert.True(Mathf.Abs(miao.position.x) <= 1.001f && Mathf.Abs(miao.position.z) <= 1.001f);
		}
		Assert.NotEqual(Vector3.zero, miao.position);
	}

	[Fact]
	public void SingletonFindsTheLiveComponentAgainAfterALoad()
	{
		Load("FlowerScene");
		UIControl first = UIControl.Instance;
		Assert.Same(GameObject.Find("GameManager"), first.gameObject);
		Load("FlowerScene");
		// After a reload the old UIControl equals null through Unity's destroyed-object check, and
		// Instance returns the new live component, the same one on each call.
		Assert.True(first == null);
		Assert.NotSame(first, UIControl.Instance);
		Assert.Same(UIControl.Instance, UIControl.Instance);
	}
}
