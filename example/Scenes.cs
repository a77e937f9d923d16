// The host's part of the scenes: what Unity's scene files and assets would hold. Each builder
// makes the objects, names and scene-assigned fields that the scripts look up; the assets are
// blank placeholders shaped as the scripts read them.
using System.Linq;
using Talmenix.Flowers;
using UnityEngine;

/// <summary>
/// Register first fills the asset table with clips, need boxes and flower models, then registers
/// three scene builders by name. Each builder makes the objects and assigns the fields that the
/// scripts read by field or find by name or path.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Each flower name serves as a resource folder, a model name and a material name. The strings
	/// must fit Flower.Grow, which loads "Dynamic_Flower/&lt;stage&gt;/&lt;name&gt;/&lt;name&gt;"
	/// and looks for a child named after the flower.
	/// </summary>
	public static readonly string[] Flowers = { "MeiGui", "HeHua", "ShuiXianHua", "MeiHua" };
	/// <summary>
	/// The order of the colours matters. The first two seed objects built from this list get slots
	/// 1 and 2, and the rest get 0.
	/// </summary>
	public static readonly string[] Colors = { "HongSe", "HuangSe", "FenSe", "BaiSe", "LanSe", "MeiHongSe", "ZiSe" };
	/// <summary>
	/// These are loaded as "Sound/YinXiao/&lt;name&gt;", the path SoundController.PlayYinXiao
	/// builds from its folder "YinXiao" and a name.
	/// </summary>
	static readonly string[] YinXiao = { "00点击开始", "01通用点击", "02点击奇奇打招呼", "13解锁地块", "17点击裁剪", "48清除荒地" };

	/// <summary>Fills the asset table and registers the scene builders.</summary>
	public static void Register()
	{
		foreach (string s in YinXiao) { Clip("Sound/YinXiao/" + s); }
		// The music clip sits under the BackGroundMusic folder that PlayBackGroundMusic reads.
		Clip("Sound/BackGroundMusic/宝宝爱种花_主题曲");
		// Each name must equal a RandomEventType member's ToString(), because
		// RollRandomEvent.InitRandomEvent loads "FuXiangKuang/" plus the type.
		foreach (string type in new[] { "Shui", "YangGuang", "PaZi", "ChanZi" })
		{
			// The box asset carries an Animator that starts disabled.
			Host.Asset("FuXiangKuang/" + type, Obj("FuXiangKuang")).AddComponent<Animator>().enabled = false;
		}
		foreach (string f in Flowers)
		{
			Clip("Sound/Flower/" + f);
			// Only HuaBao and KaiHua get per-flower models. Grow turns nextStage.ToString() into
			// this path segment, and it takes the FaYa sprout from ResourceLoad instead.
			foreach (string stage in new[] { "HuaBao", "KaiHua" })
			{
				// The root carries the Animator, and Model adds a child named after the flower.
				// Grow finds that child with FindChild(flowerName) and retextures only its
				// material named after the flower, keeping Ye and YinYing.
				GameObject model = Obj(f);
				model.AddComponent<Animator>();
				Model(f, model.transform, f, "Ye", "YinYing");
				// For example, the key here is "Dynamic_Flower/HuaBao/MeiGui/MeiGui".
				Host.Asset("Dynamic_Flower/" + stage + "/" + f + "/" + f, model);
			}
			// The CaiZhai model is a single renderer with the flower's own material, with no
			// Animator and no child.
			Host.Asset("Dynamic_Flower/CaiZhai/" + f + "/" + f, Model(f, null, f));
			// There are seven textures per flower, such as
			// "Dynamic_Flower/Materials/HeHua/HeHua_FenSe", the path Grow builds from FlowerName
			// and FlowerColor.
			foreach (string c in Colors) { Host.Asset("Dynamic_Flower/Materials/" + f + "/" + f + "_" + c, new Texture()); }
		}
		// Scene names must match the strings passed to Application.LoadLevel. SceneManager passes
		// SceneName.FlowerScene.ToString(), which is "FlowerScene".
		Host.RegisterScene("Welcome", Welcome);
		Host.RegisterScene("FlowerScene", FlowerScene);
		Host.RegisterScene("CangKu", CangKu);
	}

	/// <summary>
	/// The clip has 44100 samples, 2 channels and a rate of 44100 Hz, which makes one second of
	/// stereo. It is neither 3D nor streamed.
	/// </summary>
	static void Clip(string path) { Host.Asset(path, AudioClip.Create("", 44100, 2, 44100, false, false)); }

	/// <summary>
	/// A null parent leaves the object at the root. Objects made inactive here are the tips and
	/// bars that the scripts later switch on with SetActive(true).
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The renderer gets one shared material per name, in the given order, each with its own
	/// texture. Grow relies on this order when it indexes WinterTexture by material slot.
	/// </summary>
	static GameObject Model(string name, Transform parent, params string[] materials)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Renderer>().sharedMaterials = materials.Select(m => new Material(m) { mainTexture = new Texture() }).ToArray();
		return go;
	}

	/// <summary>
	/// The object is stored under "Prefabs/&lt;name&gt;" and also returned, so the same object can
	/// fill a scene field.
	/// </summary>
	static GameObject Prefab(string name, GameObject go) { return Host.Asset("Prefabs/" + name, go); }

	/// <summary>
	/// This builds the tool prefabs (ChanZi, JianDao, PaZi), each with an Animator.
	/// </summary>
	static GameObject Animated(string name) { GameObject go = Obj(name); go.AddComponent<Animator>(); return Prefab(name, go); }

	static Texture Tex(string name) { return new Texture { name = name }; }

	/// <summary>
	/// The angles are Euler degrees, so (50,0,0) tilts the FlowerScene camera down toward the
	/// field.
	/// </summary>
	static GameObject Cam(string name, Vector3 position, Vector3 euler)
	{
		GameObject go = Obj(name);
		go.AddComponent<Camera>();
		go.transform.position = position;
		go.transform.eulerAngles = euler;
		return go;
	}

	/// <summary>
	/// Both game scenes hand this object to an input script's FingerGesture field.
	/// CangKuInputController.Start then gets the TapRecognizer from it to subscribe to taps.
	/// </summary>
	static GameObject Gestures()
	{
		GameObject go = Obj("FingerGestures");
		go.AddComponent<FingerGestures>();
		go.AddComponent<TapRecognizer>();
		go.AddComponent<ScreenRaycaster>();
		return go;
	}

	public static void Welcome()
	{
		Cam("Main Camera", new Vector3(0, 1, -10), Vector3.zero);
		Gestures();
		GameObject ui = Cam("UI Root", Vector3.zero, Vector3.zero);
		ui.AddComponent<UICamera>();
		// StartButton must stay a direct child of "UI Root", because Program finds it by the path
		// "UI Root/StartButton".
		GameObject button = Obj("StartButton", ui.transform);
		button.AddComponent<BoxCollider>();
		button.AddComponent<WelcomeButton>();

		GameObject insect = Obj("Insect");
		InsectController insectController = insect.AddComponent<InsectController>();
		insectController.WelcomeUI = ui.AddComponent<UIAtlas>();
		insectController.Face = Model("Face", insect.transform, "Face");
		// Range(0,6) gives six face textures, named Face0 through Face5.
		insectController.FaceTexture = Enumerable.Range(0, 6).Select(i => Tex("Face" + i)).ToArray();
		Obj("Bone141", insect.transform);

		GameObject cat = Obj("MiaoMiao");
		cat.AddComponent<NavMeshAgent>();
		cat.AddComponent<Animator>();
		// The six cat points lie on a 3×2 grid. i%3*3 gives x of 0, 3 or 6, and i/3*3 gives z of 0
		// or 3, so i=4 lands at (3,0,3).
		Transform[] catPos = new Transform[6];
		for (int i = 0; i < 6; i++)
		{
			catPos[i] = Obj("CatPos" + i).transform;
			catPos[i].position = new Vector3(i % 3 * 3, 0, i / 3 * 3);
		}
		cat.AddComponent<miaomiao>().RandomPos = catPos;
	}

	public static void FlowerScene()
	{
		Cam("Main Camera", new Vector3(7, 12, -8), new Vector3(50, 0, 0));
		GameObject gestures = Gestures();
		GameObject ui = Cam("UI Root", new Vector3(0, 0, -5), Vector3.zero);
		ui.AddComponent<UICamera>();

		// GameManager carries the FlowerScene managers as components of one object.
		GameObject manager = Obj("GameManager");
		UIControl uiControl = manager.AddComponent<UIControl>();
		uiControl.GameUI = Obj("GameUI", ui.transform);
		uiControl.UnlockTuDiTip = Obj("UnlockTuDiTip", ui.transform, false);
		uiControl.UnlockTipPosRight = Obj("UnlockTipPosRight", ui.transform).transform;
		uiControl.UnlockTipPosRight.localPosition = new Vector3(0.8f, 0, 0);
		uiControl.TapTips = Obj("TapTips", ui.transform).transform;
		// ShowTapTip finds tips by child name under TapTips, so calling it with "UnLockTuDi"
		// locates this inactive child.
		Obj("UnLockTuDi", uiControl.TapTips, false);
		uiControl.CangKuButton = Obj("CangKuButton", uiControl.GameUI.transform).AddComponent<UISprite>();
		// Index 0 is the starting sprite set below, and CangKuUIChangeTexture switches to index 1,
		// so the array needs two entries.
		uiControl.CangKuSprites = new[] { "CangKu_1", "CangKu_2" };
		uiControl.CangKuButton.spriteName = "CangKu_1";

		Seeding seeding = manager.AddComponent<Seeding>();
		seeding.FlowerParent = Obj("FlowerParent").transform;
		manager.AddComponent<RollRandomEvent>();
		manager.AddComponent<InputController>().FingerGesture = gestures;
		manager.AddComponent<Flower>();

		EnergySystem energy = manager.AddComponent<EnergySystem>();
		energy.KuoJianBiaoZhi = Obj("KuoJianBiaoZhi");
		energy.EnergyBallEndPos = Obj("EnergyBallEndPos", ui.transform).transform;
		// This is a local offset under UI Root, not a world position.
		energy.EnergyBallEndPos.localPosition = new Vector3(1.5f, 1, 0);
		energy.EnergyBall = Prefab("EnergyBall", Obj("EnergyBall"));

		// All four tutorial tips start inactive. Tutorial's show methods move them and turn them
		// on.
		Tutorial tutorial = manager.AddComponent<Tutorial>();
		tutorial.TutorialQuadUI = Obj("TutorialQuadUI", ui.transform);
		tutorial.UnlockTuDiTip = Obj("TutorialUnlockTip", ui.transform, false);
		tutorial.TapTip = Obj("TapTip", ui.transform, false);
		tutorial.GrowFlowerTip = Obj("GrowFlowerTip", ui.transform, false);
		tutorial.SeasonUI = Obj("SeasonUI", ui.transform, false);

		ResourceLoad res = manager.AddComponent<ResourceLoad>();
		// The sprout models below have two materials each (TuDi or ShuiChi, plus Ya), and this
		// array has two textures. Grow's winter loop therefore indexes 0 and 1.
		res.WinterTexture = new[] { Tex("Winter0"), Tex("Winter1") };
		res.NotWinterTexture = new[] { Tex("NotWinter0"), Tex("NotWinter1") };
		res.WinterDieTexture = Tex("WinterDie");
		res.NotWinterDieTexture = Tex("NotWinterDie");
		res.MeiHuaYinYing = new Material("MeiHuaYinYing") { shader = new Shader(), mainTexture = Tex("YinYing") };
		res.MeiHuaXueDi = new Material("MeiHuaXueDi") { shader = new Shader(), mainTexture = Tex("XueDi") };
		res.HuaZhongZi = Prefab("HuaZhongZi", Model("HuaZhongZi", null, "TuDi", "ZhongZi"));
		res.HuaZhongZi_ShuiChi = Prefab("HuaZhongZi_ShuiChi", Model("HuaZhongZi_ShuiChi", null, "ShuiChi", "ZhongZi"));
		res.ShuZhongZi = Prefab("ShuZhongZi", Model("ShuZhongZi", null, "TuDi", "ZhongZi"));
		res.HuaYa = Prefab("HuaYa", Model("HuaYa", null, "TuDi", "Ya"));
		res.HuaYa_ShuiChi = Prefab("HuaYa_ShuiChi", Model("HuaYa_ShuiChi", null, "ShuiChi", "Ya"));
		res.ShuYa = Prefab("ShuYa", Model("ShuYa", null, "TuDi", "Ya"));
		res.HuaZhongZi_Die = Prefab("HuaZhongZi_Die", Model("HuaZhongZi_Die", null, "Die"));
		res.HuaZhongZi_Die_ShuiChi = Prefab("HuaZhongZi_Die_ShuiChi", Model("HuaZhongZi_Die_ShuiChi", null, "Die"));
		res.ShuZhongZi_Die = Prefab("ShuZhongZi_Die", Model("ShuZhongZi_Die", null, "Die"));
		res.FaYa_Die = Prefab("FaYa_Die", Model("FaYa_Die", null, "Die"));
		res.FaYa_Die_ShuiChi = Prefab("FaYa_Die_ShuiChi", Model("FaYa_Die_ShuiChi", null, "Die"));
		res.Flower_Die = Prefab("Flower_Die", Model("Flower_Die", null, "Die"));
		res.Flower_Die_ShuiChi = Prefab("Flower_Die_ShuiChi", Model("Flower_Die_ShuiChi", null, "Die"));
		GameObject bar = Obj("ShiJianTiao");
		Obj("bg", bar.transform);
		// The child "bar" starts with an x scale of 0, so the bar starts empty.
		Model("bar", bar.transform, "bar").transform.localScale = new Vector3(0, 1, 1);
		res.ShiJianTiao = Prefab("ShiJianTiao", bar);
		res.ShiJianTiaoHong = Tex("Hong");
		res.ShiJianTiaoZi = Tex("Zi");
		res.ShiJianTiaoLan = Tex("Lan");
		res.ShiJianTiaoLv = Tex("Lv");
		res.ShengZhang = Prefab("ShengZhang", Obj("ShengZhang"));
		res.TuDiUnlockLightEffect = Prefab("TuDiUnlockLightEffect", Obj("TuDiUnlockLightEffect"));
		res.ChanZi = Animated("ChanZi");
		res.JianDao = Animated("JianDao");
		res.PaZi = Animated("PaZi");
		// These six materials are separate objects from the "DiBiao3" and "DiBiao0" materials that
		// Model gives each plot below.
		manager.AddComponent<SeasonTextureChange>().Materials = Enumerable.Range(0, 6).Select(i => new Material("DiBiao" + i)).ToArray();

		// 52 plots: 01-06 open, 07 the next to unlock, the rest locked under weeds.
		GameObject field = Obj("Static_obj");
		field.AddComponent<SceneController>();
		Transform dibiao = Obj("dibiao", field.transform).transform;
		for (int i = 1; i <= 52; i++)
		{
			// The plots are named tudi01 to tudi52 with two digits. Plots 1 to 6 use DiBiao3, and
			// the rest use DiBiao0.
			GameObject tudi = Model("tudi" + i.ToString("00"), dibiao, i < 7 ? "DiBiao3" : "DiBiao0");
			// The plots form 8 columns spaced 2 units apart. Plot 1 sits at (0,0,0), plot 9 at
			// (0,0,2), and plot 52 at (6,0,12).
			tudi.transform.position = new Vector3((i - 1) % 8 * 2, 0, (i - 1) / 8 * 2);
			tudi.AddComponent<BoxCollider>();
			tudi.AddComponent<TuDiStateRecode>().TudiState = i < 7 ? TuDiStage.KongDi : (i == 7 ? TuDiStage.Unlock : TuDiStage.Lock);
			// Plot 07 gets the zacao child too, not only the locked plots.
			if (i >= 7) { Obj("zacao", tudi.transform); }
		}
		// This lookup works only after the loop has made the plots. It puts the marker on plot 07
		// at (12,0,0).
		energy.KuoJianBiaoZhi.transform.position = GameObject.Find("Static_obj/dibiao/tudi07").transform.position;

		// All five characters start inactive.
		CharacterManagerController characters = manager.AddComponent<CharacterManagerController>();
		characters.DaBenXiong = Obj("DaBenXiong", null, false);
		characters.CiWei = Obj("CiWei", null, false);
		characters.QiQi = Obj("QiQi", null, false);
		characters.QiQi.AddComponent<Animator>();
		characters.QiQi.AddComponent<QiQiController>().EffectsWater = Obj("EffectsWater", characters.QiQi.transform);
		characters.HeMa = Obj("HeMa", null, false);
		characters.ChangJingLu = Obj("ChangJingLu", null, false);
		GameObject cat = Obj("MiaoMiao");
		cat.AddComponent<MiaoMiaoScriptController>();
		cat.AddComponent<NavMeshAgent>();
		NavigationContoller navigation = cat.AddComponent<NavigationContoller>();
		// The cat's random range runs from -1 to 1.
		navigation.StartRandomValue = -1;
		navigation.EndRandomValue = 1;

		// The seed bar: seven seeds, the slots they take by Order, the select image.
		GameObject centerPos = Obj("CenterPos", ui.transform);
		Obj("lock", centerPos.transform);
		Obj("Flower_unlock 1", centerPos.transform);
		GameObject par = Obj("ZhongZiUIPar", ui.transform);
		Obj("CurrentFlower", par.transform, false).AddComponent<UISprite>().spriteName = "Flower_MeiGui_MeiGui";
		GameObject bar2 = Obj("ZhongZiUI", par.transform);
		// Each seed below also starts at local (0,-2,0), the HidePos offset.
		Obj("HidePos", bar2.transform).transform.localPosition = new Vector3(0, -2, 0);
		// Slots pos1 to pos7 sit 0.2 apart along x, from 0.2 to 1.4.
		for (int i = 1; i <= 7; i++) { Obj("pos" + i, bar2.transform).transform.localPosition = new Vector3(i * 0.2f, 0, 0); }
		Obj("SelectZhongZiUI", bar2.transform, false);
		for (int i = 0; i < Colors.Length; i++)
		{
			GameObject seed = Obj(Colors[i] + "ZhongZiUI", bar2.transform);
			seed.transform.localPosition = new Vector3(0, -2, 0);
			seed.AddComponent<BoxCollider>();
			// HongSe gets slot 1, HuangSe gets slot 2, and the other five get 0.
			seed.AddComponent<ZhongZiUIChild>().Order = i < 2 ? i + 1 : 0;
			seed.AddComponent<ZhongZiUIChildScale>();
		}
		// ZhongZiUI is added only after all the seeds exist under the bar. Each seed's
		// ZhongZiUIChild also derives from ZhongZiUI.
		bar2.AddComponent<ZhongZiUI>();
	}

	public static void CangKu()
	{
		// CangKuUI.Start subscribes to CangKuCamera.Instance, so this camera must exist in the
		// scene.
		GameObject mainCamera = Cam("Main Camera", new Vector3(0, 1.5f, -3), new Vector3(20, 0, 0));
		mainCamera.AddComponent<CangKuCamera>();
		GameObject gestures = Gestures();
		GameObject ui = Cam("UI Root", new Vector3(0, 0, -5), Vector3.zero);
		ui.AddComponent<UICamera>();
		GameObject manager = Obj("CangKuManager");
		manager.AddComponent<CangKuInputController>().FingerGesture = gestures;
		CangKuUI cangKuUI = manager.AddComponent<CangKuUI>();
		cangKuUI.Panel = Obj("Panel", ui.transform);
		cangKuUI.TextCamera = Obj("TextCamera", ui.transform);
		cangKuUI.EnergyCamera = Obj("EnergyCamera", ui.transform);
		cangKuUI.FlowerCount = Obj("FlowerCount", ui.transform);
		// ShowFlowerSummary sets the sprite to the tapped object's name, so the shelf models are
		// named after the flowers.
		cangKuUI.FlowerSummary = Obj("FlowerSummary", ui.transform, false).AddComponent<UISprite>();
		Transform shelf = Obj("Flowers").transform;
		for (int i = 0; i < Flowers.Length; i++)
		{
			// The x position is i-1.5, which places the four models at -1.5, -0.5, 0.5 and 1.5.
			Model(Flowers[i], shelf, Flowers[i]).transform.position = new Vector3(i - 1.5f, 0, 0);
		}
	}
}
