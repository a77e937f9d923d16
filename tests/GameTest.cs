using System.Linq;
using com.lormevo.talmenix.plugins;
using Talmenix.Flowers;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty save, a fixed random seed and the example's scenes.</summary>
public abstract class GameTest : System.IDisposable
{
	static GameTest() { Scenes.Register(); }

	protected GameTest()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		Debug.Lines.Clear();
		PluginAnalytics.Counts.Clear();
		UnityEngine.Random.seed = 1;
		StateSeason.Instance.CurrentState = SeasonState.Spring;
		GameState.Instance.CurrentState = Game_States.Freedom;
		SceneController.MoveState = SceneController.CameraMoveState.ArriveOriPos;
	}

	/// <summary>No script threw during the test (the host logs what Unity would log).</summary>
	public void Dispose()
	{
		Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("EXCEPTION"));
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Host.Frame();
	}

	protected static TuDiStateRecode Plot(int n)
	{
		return GameObject.Find("Static_obj/dibiao/tudi" + n.ToString("00")).GetComponent<TuDiStateRecode>();
	}

	protected static FlowerInfo Info(string name = "MeiGui", string dieType = "KuWei", params SeasonState[] seasons)
	{
		if (seasons.Length == 0) { seasons = new[] { SeasonState.Spring, SeasonState.Summer, SeasonState.Autumn, SeasonState.Winter }; }
		return new FlowerInfo { FlowerName = name, FlowerColor = "HongSe", FlowerType = "Flower", DieType = dieType, FlowerGrowSeason = seasons.Select(s => s.ToString()).ToList() };
	}

	/// <summary>The seed bar's part: the seed model goes on the plot, then the first need is rolled.</summary>
	protected static void Sow(TuDiStateRecode plot, FlowerInfo info)
	{
		GameObject seed = (GameObject)Object.Instantiate(ResourceLoad.Instance.HuaZhongZi, plot.transform.position, plot.transform.rotation);
		plot.SetTuDiState(TuDiStage.ZhongZi, info, seed);
		Seeding.Instance.RollEvent(plot.gameObject, "FuXiangKuangOrFlowerShow");
	}

	/// <summary>The player gives what the need box asks for.</summary>
	protected static void Meet(TuDiStateRecode plot)
	{
		plot.StopCoroutineFuXiangKuang();
		Object.Destroy(plot.fuXiangKuang);
		RollRandomEvent.Instance.RollEvent(plot.gameObject, "RollXuQiuEvent");
	}

	/// <summary>The model's texture on the material named for the flower.</summary>
	protected static Material FlowerMaterial(GameObject model, string name)
	{
		Transform t = model.transform.FindChild(name) ?? model.transform;
		return t.renderer.materials.First(m => m.name == name + " (Instance)");
	}
}
