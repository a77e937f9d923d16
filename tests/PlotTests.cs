/*
 * Plot tests for the flower scene. Each test starts from a freshly loaded FlowerScene and drives
 * plots through SetTuDiState, Sow and Meet. It advances with Host.Run and Host.Frame, then checks
 * stages, model names, the JSON saved under keys such as tudi01, and the tutorial, UI, mission and
 * character singletons. Several tests save a stage and call Load again, so the checks see a plot
 * the scene rebuilt from saved data. Tests that need a fixed draw set UnityEngine.Random.seed just
 * before the call that rolls it.
 */
using System.Linq;
using com.lormevo.talmenix.plugins;
using LitJson;
using Talmenix.Flowers;
using UnityEngine;
using Xunit;

public class PlotTests : GameTest
{
	public PlotTests() { Load("FlowerScene"); }

	[Fact]
	public void SavedPlotIsRebuiltWhenTheSceneLoads()
	{
		// KaiHua is set before the second Load, so every assertion below reads a plot that the
		// reloaded scene rebuilt.
		Plot(7).SetTuDiState(TuDiStage.KaiHua, Info(), null);
		Load("FlowerScene");
		TuDiStateRecode plot = Plot(7);
		Assert.Equal(TuDiStage.KaiHua, plot.TudiState);
		Assert.Equal("MeiGui(Clone)", plot.TuDiObj.name);
		Assert.Equal("MeiGui_HongSe", FlowerMaterial(plot.TuDiObj, "MeiGui").mainTexture.name);
		Assert.NotNull(plot.TuDiObj.GetComponent<FlowerAnimation>());
		Assert.Null(plot.transform.Find("zacao"));
		// Any of three ground materials is accepted, so the choice among them is not pinned.
		Assert.Contains(plot.renderer.material.name, new[] { "DiBiao3 (Instance)", "DiBiao4 (Instance)", "DiBiao5 (Instance)" });
		// Plot 8 must stay Lock: restoring plot 7 does not change its neighbour.
		Assert.Equal(TuDiStage.Lock, Plot(8).TudiState);
	}

	[Fact]
	public void SowingShowsTheNeedOnceTheTimeBarFills()
	{
		TuDiStateRecode plot = Plot(1);
		Sow(plot, Info());
		// Right after sowing, the need box exists but is hidden and parented to the plot, and the
		// tudi01 save already says ZhongZi.
		Assert.False(plot.fuXiangKuang.activeSelf);
		Assert.Same(plot.transform, plot.fuXiangKuang.transform.parent);
		Assert.Equal(TuDiStage.ZhongZi, JsonMapper.ToObject<TuDiInfo>(PlayerPrefs.GetString("tudi01")).TudiState);
		Host.Run(6f);
		Assert.True(plot.fuXiangKuang.activeSelf);
		// No seed is set before this Sow, so either need is accepted.
		Assert.Contains(plot.fuXiangKuang.name, new[] { "Shui(Clone)", "YangGuang(Clone)" });
		Assert.InRange(plot.ShiJianTiao.transform.GetChild(1).localScale.x, 0.2f, 0.25f);
		Assert.True(Tutorial.Instance.TapTip.activeSelf);
	}

	[Fact]
	public void MetNeedsGrowThePlantUpToBloom()
	{
		TuDiStateRecode plot = Plot(1);
		Sow(plot, Info());
		Host.Run(6f);
		// Meeting the need moves the stage to FaYa at once, but the new model stays hidden until
		// HuaYa appears about 1.6 s later.
		Meet(plot);
		Assert.Equal(TuDiStage.FaYa, plot.TudiState);
		Assert.False(plot.TuDiObj.activeSelf);
		Host.Run(1.6f);
		Assert.Equal("HuaYa(Clone)", plot.TuDiObj.name);
		Assert.True(plot.TuDiObj.activeSelf);
		Host.Run(6f);
		// The second met need leads to HuaBao after a further 6 s, and a third Meet opens the
		// flower to KaiHua without waiting.
		Meet(plot);
		Host.Run(6f);
		Assert.Equal(TuDiStage.HuaBao, plot.TudiState);
		Assert.Equal("MeiGui_HongSe", FlowerMaterial(plot.TuDiObj, "MeiGui").mainTexture.name);
		Meet(plot);
		Assert.Equal(TuDiStage.KaiHua, plot.TudiState);
		// Eight more seconds confirm that KaiHua is final: the time bar is gone and the saved
		// record agrees.
		Host.Run(8f);
		Assert.Equal(TuDiStage.KaiHua, plot.TudiState);
		Assert.Null(plot.ShiJianTiao);
		Assert.NotNull(plot.TuDiObj.GetComponent<FlowerAnimation>());
		Assert.True(Tutorial.Instance.GrowFlowerTip.activeSelf);
		Assert.Equal(TuDiStage.KaiHua, JsonMapper.ToObject<TuDiInfo>(PlayerPrefs.GetString("tudi01")).TudiState);
	}

	[Fact]
	public void UnmetNeedWithersThePlantAndAsksForTheShovel()
	{
		TuDiStateRecode plot = Plot(1);
		Sow(plot, Info());
		// Seventy seconds with no Meet let the need expire. The plot keeps ZhongZi as the stage it
		// died in, offers the ChanZi event and counts the death once in PluginAnalytics.Counts.
		Host.Run(70f);
		Assert.Equal(TuDiStage.DieNotAlive, plot.TudiState);
		Assert.Equal(TuDiStage.ZhongZi, plot.TudiStateBeforeDie);
		Assert.Equal("HuaZhongZi_Die(Clone)", plot.TuDiObj.name);
		Assert.Equal(RandomEventType.ChanZi, plot.RandomEvent);
		Assert.Equal("ChanZi(Clone)", plot.fuXiangKuang.name);
		Assert.Null(plot.ShiJianTiao);
		Assert.Equal(1, PluginAnalytics.Counts["种植-死亡"]);
	}

	[Fact]
	public void InTheTutorialTheTimeBarStandsStill()
	{
		GameState.Instance.CurrentState = Game_States.Tutorial_Plant;
		TuDiStateRecode plot = Plot(1);
		Sow(plot, Info());
		// This run lasts as long as the withering test, but under Tutorial_Plant the seed must
		// still be at ZhongZi, so the tutorial state stops the timer.
		Host.Run(70f);
		Assert.Equal(TuDiStage.ZhongZi, plot.TudiState);
	}

	[Fact]
	public void SeasonChangeTurnsTexturesKillsOutOfSeasonAndRevives()
	{
		TuDiStateRecode always = Plot(1), warm = Plot(2);
		Sow(always, Info());
		// The second plot's Info allows only Spring and Summer. Winter retextures the first plot
		// and kills the second, keeping ZhongZi as the stage to return to.
		Sow(warm, Info("MeiGui", "KuWei", SeasonState.Spring, SeasonState.Summer));
		StateSeason.Instance.ChangeState(SeasonState.Winter);
		Assert.Equal(new[] { "Winter0", "Winter1" }, always.TuDiObj.renderer.materials.Select(m => m.mainTexture.name));
		Assert.Equal(TuDiStage.Die, warm.TudiState);
		Assert.Equal(TuDiStage.ZhongZi, warm.TudiStateBeforeDie);
		Assert.Equal("WinterDie", warm.TuDiObj.renderer.material.mainTexture.name);
		// Back in Spring the killed plot revives to its saved stage with the HuaZhongZi model,
		// while the first never left ZhongZi.
		StateSeason.Instance.ChangeState(SeasonState.Spring);
		Assert.Equal(TuDiStage.ZhongZi, warm.TudiState);
		Assert.Equal("HuaZhongZi(Clone)", warm.TuDiObj.name);
		Assert.Equal(TuDiStage.ZhongZi, always.TudiState);
	}

	[Fact]
	public void OnlyGrowingPlantsDieOrReviveWithTheSeason()
	{
		TuDiStateRecode picked = Plot(1), withered = Plot(2);
		GameObject model = (GameObject)Object.Instantiate(Resources.Load("Dynamic_Flower/CaiZhai/MeiGui/MeiGui"), Vector3.zero, Quaternion.identity);
		// One plot is put straight into CaiZhai with a loaded model, and the other is sown and
		// left 70 s to wither before Winter and Spring pass.
		picked.SetTuDiState(TuDiStage.CaiZhai, Info("MeiGui", "KuWei", SeasonState.Spring), model);
		Sow(withered, Info("MeiGui", "KuWei", SeasonState.Spring));
		Host.Run(70f);
		StateSeason.Instance.ChangeState(SeasonState.Winter);
		StateSeason.Instance.ChangeState(SeasonState.Spring);
		// Picked, DieNotAlive, empty (3) and locked (9) plots are all left alone by the season's
		// kill and revive.
		Assert.Equal(TuDiStage.CaiZhai, picked.TudiState);
		Assert.Equal(TuDiStage.DieNotAlive, withered.TudiState);
		Assert.Equal(TuDiStage.KongDi, Plot(3).TudiState);
		Assert.Equal(TuDiStage.Lock, Plot(9).TudiState);
		Host.Run(181f);
		// == null is used because Unity's overloaded == also treats a destroyed object as null,
		// which Assert.Null would not.
		Assert.True(Plot(7).fuXiangKuang == null);
	}

	[Theory]
	[InlineData("MeiGui", "LuoYe", "MeiGui(Clone)")]
	[InlineData("MeiGui", "KuWei", "Flower_Die(Clone)")]
	[InlineData("HeHua", "KuWei", "Flower_Die_ShuiChi(Clone)")]
	public void BloomingFlowerDiesByItsDieType(string name, string dieType, string deadModel)
	{
		Plot(7).SetTuDiState(TuDiStage.KaiHua, Info(name, dieType, SeasonState.Spring), null);
		Load("FlowerScene");
		TuDiStateRecode plot = Plot(7);
		StateSeason.Instance.ChangeState(SeasonState.Winter);
		Host.Run(3f);
		Assert.Equal(TuDiStage.Die, plot.TudiState);
		Assert.Equal(deadModel, plot.TuDiObj.name);
		// For LuoYe, the Animator must be off and the material alpha below 0.02 within the 3 s.
		if (dieType == "LuoYe")
		{
			Assert.False(plot.TuDiObj.GetComponent<Animator>().enabled);
			Assert.True(FlowerMaterial(plot.TuDiObj, name).color.a < 0.02f);
		}
	}

	[Fact]
	public void WaterNeedsBecomeSunForWaterFlowers()
	{
		// Reseeding to 3 before each Sow gives both plots the same draw, so the differing events
		// come from the flower: HeHua turns the Shui roll into YangGuang.
		UnityEngine.Random.seed = 3;
		Sow(Plot(1), Info("MeiGui"));
		UnityEngine.Random.seed = 3;
		Sow(Plot(2), Info("HeHua"));
		Assert.Equal(RandomEventType.Shui, Plot(1).RandomEvent);
		Assert.Equal(RandomEventType.YangGuang, Plot(2).RandomEvent);
		Assert.Equal("HuaZhongZi(Clone)", Plot(2).TuDiObj.name);
	}

	[Fact]
	public void ShovelAndWeederClearPlantedPlotsOnly()
	{
		Plot(7).SetTuDiState(TuDiStage.KaiHua, Info(), null);
		// Seed 0 before the reload makes the draws in this test repeat from run to run.
		UnityEngine.Random.seed = 0;
		Load("FlowerScene");
		Sow(Plot(1), Info());
		Sow(Plot(2), Info());
		Host.Run(6f);
		// The shovel is used on plots 1 and 7 and the weeder on plot 2. The shovel is also used on
		// empty plot 3 and locked plot 9, which must be ignored.
		InputController.Instance.ChanChuEvent(Plot(1).gameObject);
		InputController.Instance.ChanChuEvent(Plot(7).gameObject);
		UIControl.Instance.ChuCaoJiEvent(Plot(2).gameObject);
		InputController.Instance.ChanChuEvent(Plot(3).gameObject);
		InputController.Instance.ChanChuEvent(Plot(9).gameObject);
		// While clearing runs, plot 1's collider is off; the ignored plots 3 and 9 keep theirs.
		Assert.False(Plot(1).GetComponent<BoxCollider>().enabled);
		Assert.True(Plot(3).GetComponent<BoxCollider>().enabled);
		Assert.True(Plot(9).GetComponent<BoxCollider>().enabled);
		Host.Run(1.5f);
		// After 1.5 s each cleared plot must be KongDi, with no flower name, no model and no
		// ChanZi box, and its collider back on.
		foreach (TuDiStateRecode plot in new[] { Plot(1), Plot(2), Plot(7) })
		{
			Assert.Equal(TuDiStage.KongDi, plot.TudiState);
			Assert.Null(plot.FlowerName);
			Assert.True(plot.TuDiObj == null);
			Assert.True(plot.GetComponent<BoxCollider>().enabled);
			Assert.Null(plot.transform.Find("ChanZi(Clone)"));
		}
		Assert.Equal(TuDiStage.KongDi, JsonMapper.ToObject<TuDiInfo>(PlayerPrefs.GetString("tudi01")).TudiState);
		Assert.Equal(TuDiStage.Lock, Plot(9).TudiState);
		Host.Run(181f);
		Assert.True(Plot(7).fuXiangKuang == null);
	}

	[Fact]
	public void CutThenPickCountsAndListsTheFlower()
	{
		// Plot 1 is reused three times: two MeiGui and one HeHua, each set to KaiHua, cut, then
		// picked.
		foreach (string name in new[] { "MeiGui", "MeiGui", "HeHua" })
		{
			TuDiStateRecode plot = Plot(1);
			plot.SetTuDiState(TuDiStage.KaiHua, Info(name), null);
			UIControl.Instance.JianDaoEvent(plot.gameObject);
			Host.Run(1.5f);
			Assert.Equal(TuDiStage.CaiZhai, plot.TudiState);
			// The y position must change over one frame, so the picked model is still moving when
			// CaiZhaiEndEvent ends the pick.
			float y = plot.TuDiObj.transform.position.y;
			Host.Frame();
			Assert.NotEqual(y, plot.TuDiObj.transform.position.y);
			UIControl.Instance.CaiZhaiEndEvent(plot.gameObject);
			Assert.Equal(TuDiStage.KongDi, plot.TudiState);
		}
		// The per-flower counts add up (2 and 1), but Single requires the FlowerCaiZhai list to
		// hold exactly one entry, MeiGui.
		Assert.Equal(2, PlayerPrefs.GetInt("MeiGui_HongSe"));
		Assert.Equal(1, PlayerPrefs.GetInt("HeHua_HongSe"));
		FlowerCaiZhaiInfo picked = JsonMapper.ToObject<FlowerCaiZhaiInfo[]>(PlayerPrefs.GetString("FlowerCaiZhai")).Single();
		Assert.Equal("MeiGui", picked.FlowerName);
	}

	[Fact]
	public void UnlockingAPlotOpensItAndMarksTheNext()
	{
		MissionState.Instance.ChangeState(MissionStates.DailyAndNPC_2);
		TuDiStateRecode plot = Plot(7);
		// The unlock is fired through EnergySystem's delegate with its KuoJianBiaoZhi marker,
		// starting from mission DailyAndNPC_2.
		EnergySystem.Instance.UnlockTuDiEvent(EnergySystem.Instance.KuoJianBiaoZhi, plot.gameObject);
		// Plot 8 becomes Unlock at once, both live and in the tudi08 save, before plot 7 itself
		// finishes.
		Assert.Equal(TuDiStage.Unlock, Plot(8).TudiState);
		Assert.Equal(TuDiStage.Unlock, JsonMapper.ToObject<TuDiInfo>(PlayerPrefs.GetString("tudi08")).TudiState);
		// After 5 s, plot 7 is open ground and seven plots count as unlocked. The 300 energy of
		// the UnlockTuDiGet case is saved and the marker sits on plot 8. The mission has dropped
		// back to DailyAndNPC, and MiaoMiao's EndRandomValue is 4.
		Host.Run(5f);
		Assert.Equal(TuDiStage.KongDi, plot.TudiState);
		Assert.Null(plot.transform.Find("zacao"));
		Assert.Contains(plot.renderer.material.name, new[] { "DiBiao3 (Instance)", "DiBiao4 (Instance)", "DiBiao5 (Instance)" });
		Assert.True(plot.GetComponent<BoxCollider>().enabled);
		Assert.Equal(7, Persistence.GetUnlockTuDiNum());
		Assert.Equal(300, PlayerPrefs.GetInt("Energy"));
		Assert.Equal(Plot(8).transform.position, EnergySystem.Instance.KuoJianBiaoZhi.transform.position);
		Assert.True(UIControl.Instance.TapTips.Find("UnLockTuDi").gameObject.activeSelf);
		Assert.Equal(MissionStates.DailyAndNPC, MissionState.Instance.CurrentState);
		Assert.True(CharacterManagerController.Instance.DaBenXiong.activeSelf);
		Assert.Equal(4f, MiaoMiaoScriptController.Instance.GetComponent<NavigationContoller>().EndRandomValue);
	}

	[Theory]
	[InlineData(8, "CangKu")]
	[InlineData(17, "CiWei")]
	[InlineData(24, "DailyAndNPC_2")]
	[InlineData(25, "QiQi")]
	[InlineData(34, "HeMa")]
	[InlineData(42, "ChangJingLu")]
	public void UnlockMilestonesBringTheirReward(int tudi, string reward)
	{
		UIControl.Instance.I_UITweenOut();
		EnergySystem.Instance.UnlockTuDiEvent(EnergySystem.Instance.KuoJianBiaoZhi, Plot(tudi).gameObject);
		Host.Run(4f);
		CharacterManagerController c = CharacterManagerController.Instance;
		// Because shown joins every active character among the four, each row also proves that no
		// other character appeared; rows with no character expect an empty string.
		string shown = string.Join(",", new[] { c.CiWei, c.QiQi, c.HeMa, c.ChangJingLu }.Where(g => g.activeSelf).Select(g => g.name));
		if (reward == "CangKu")
		{
			Assert.Equal("CangKu_2", UIControl.Instance.CangKuButton.spriteName);
			Assert.True(UIControl.Instance.GameUI.activeSelf);
		}
		else if (reward == "DailyAndNPC_2") { Assert.Equal(MissionStates.DailyAndNPC_2, MissionState.Instance.CurrentState); }
		Assert.Equal(reward == "CangKu" || reward == "DailyAndNPC_2" ? "" : reward, shown);
	}

	[Fact]
	public void UnlockingTheLastPlotFinishesAtOnce()
	{
		// Unlocking plot 52 saves UnlockAllTuDi and the 300 energy and sets KongDi at once,
		// without the wait plot 7 needs.
		TuDiStateRecode plot = Plot(52);
		EnergySystem.Instance.UnlockTuDiEvent(EnergySystem.Instance.KuoJianBiaoZhi, plot.gameObject);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockAllTuDi"));
		Assert.Equal(300, PlayerPrefs.GetInt("Energy"));
		Assert.Equal(TuDiStage.KongDi, plot.TudiState);
		Host.Run(2.5f);
		// Only the weed removal and the collider still wait, and both are done within 2.5 s.
		Assert.Null(plot.transform.Find("zacao"));
		Assert.True(plot.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void TutorialUnlockPromptTurnsTheFieldAndIsRemoved()
	{
		TuDiStateRecode plot = Plot(7);
		// The tutorial's own unlock gives plot 7 a PaZi box with its Animator running, and turns
		// off GameUI and the gesture raycaster.
		Tutorial.Instance.UnlockTuDiEvent(plot.gameObject);
		Assert.Equal(RandomEventType.PaZi, plot.RandomEvent);
		Assert.True(plot.fuXiangKuang.GetComponent<Animator>().enabled);
		Assert.False(UIControl.Instance.GameUI.activeSelf);
		Assert.False(InputController.Instance.FingerGesture.GetComponent<ScreenRaycaster>().enabled);
		Host.Run(1f);
		// SceneController is tilted on z after 1 s and back at exactly 0 by 16 s, when
		// UnlockTuDiTip shows.
		Assert.NotEqual(0f, SceneController.Instance.transform.eulerAngles.z);
		Host.Run(15f);
		Assert.Equal(0f, SceneController.Instance.transform.eulerAngles.z);
		Assert.True(Tutorial.Instance.UnlockTuDiTip.activeSelf);
		// The box is kept in a local so its removal can still be checked. The frame lets Unity's
		// deferred Destroy take effect, and the UI tip switched on just before must be hidden.
		GameObject box = plot.fuXiangKuang;
		UIControl.Instance.UnlockTuDiTip.SetActive(true);
		Tutorial.Instance.DestroyTuDiFuXiangKuang(plot.gameObject);
		Host.Frame();
		Assert.True(box == null && plot.fuXiangKuang == null);
		Assert.False(UIControl.Instance.UnlockTuDiTip.activeSelf);
	}

	[Fact]
	public void MetFlowerNeedTurnsTheFlowerAndStartsANewRun()
	{
		Plot(7).SetTuDiState(TuDiStage.KaiHua, Info(), null);
		Load("FlowerScene");
		TuDiStateRecode plot = Plot(7);
		UnityEngine.Random.seed = 0;
		// Plot 7 is reloaded as KaiHua and given a Shui box, and the need is then met through
		// Event_FlowerRandomEvent. After one frame the box is gone and the flower is turned on y.
		plot.fuXiangKuang = RollRandomEvent.Instance.InitRandomEvent(RandomEventType.Shui, plot.gameObject);
		RollRandomEvent.Instance.Event_FlowerRandomEvent(plot.gameObject, UserEventState.UnlockTuDiGet, 0);
		Host.Frame();
		Assert.True(plot.fuXiangKuang == null);
		Assert.NotEqual(0f, plot.TuDiObj.transform.localEulerAngles.y);
		Host.Run(1.2f);
		// Within 1.2 s the flower faces forward again, and 181 s later a new need box exists, so
		// meeting the need starts a new run.
		Assert.True(Vector3.Distance(Vector3.forward, plot.TuDiObj.transform.forward) < 0.01f);
		Host.Run(181f);
		Assert.NotNull(plot.fuXiangKuang);
	}
}
