/*
 * Tracks one garden plot's planting state and keeps its model, countdown bar, need marker and
 * saved record in step. Awake subscribes to season, seeding, growth, shovel, scissors, picking,
 * unlock and tutorial events on shared singletons, and each handler first checks that the event
 * targets this plot's GameObject. The state moves through stages such as KongDi, ZhongZi, FaYa,
 * HuaBao, KaiHua, CaiZhai, Die and DieNotAlive. Most changes rebuild TuDiObj from prefabs or
 * Resources paths and call SetTuDiPlayerPrefs, which writes a JSON copy of the fields to
 * PlayerPrefs under the plot's name. Start reads that record back through InitTuDiStateInfo to
 * rebuild the plot on launch, and timed behaviour runs in coroutines, some of them started by name
 * so they can be stopped by name.
 */
using UnityEngine;
using System.Collections;
using LitJson;

namespace Talmenix.Flowers
{
	public class TuDiStateRecode : MonoBehaviour {

		/// <summary>
		/// Starts as KongDi. InstantiateTuDiObj has no case for KongDi or Lock, so a plot in either
		/// state builds no flower model.
		/// </summary>
		public TuDiStage TudiState = TuDiStage.KongDi;
		/// <summary>
		/// The stage the plant was in when it died. DieStateChange and ZhiWuDieNotAlive use it to
		/// pick the withered model, and a season revival restores TudiState from it and then stores
		/// Die here.
		/// </summary>
		public TuDiStage TudiStateBeforeDie;
		public string FlowerName;
		public string FlowerColor;
		/// <summary>
		/// Holds SeasonState names as strings. ChangeTuDiObjStage tests state.ToString() against
		/// this list, so an entry that matches no enum member name never keeps the plant alive.
		/// </summary>
		public System.Collections.Generic.List<string> FlowerGrowSeason;
		public string FlowerType;
		public string NextUnLockColor;
		public string DieType;//"LuoYe" 表示落叶后死亡，"KuWei"表示枯萎后死亡，下次从状态切换时，死亡的枯萎花朵执行逻辑也是不同的
		public GameObject TuDiObj;
		public GameObject ShiJianTiao;
		/// <summary>
		/// Last JSON string written by SetTuDiPlayerPrefs.
		/// </summary>
		string tudiStateRecodeStr;
		public RandomEventType RandomEvent = RandomEventType.None;//花朵随机事件类型
		/// <summary>
		/// Indexed by material slot in ChangeZhongZiTexture and ZhongZiOrFaYaStateInit. Start
		/// replaces these two-element arrays with the ResourceLoad arrays, which must have at least
		/// as many entries as the seed model has materials.
		/// </summary>
		Texture[] winterTexture = new Texture[2];//冬季的材质
		Texture[] notWinterTexture = new Texture[2];//非冬季的材质
		Material meiHuaYinYing;//梅花的影子材质
		Material meiHuaXueDi;//只有冬天梅花消失是会用的
		public GameObject fuXiangKuang;
		[HideInInspector]
		public bool IsSeeding = false;
		/// <summary>
		/// False until Start ends. While it is false, the first season change only flips it and
		/// returns, and a LuoYe death hides the flower at once instead of fading it out.
		/// </summary>
		bool IsNotAwakeDiaoYong = false;//是否是游戏中活的完整调用Awake，而不是读档
		/// <summary>
		/// Set true only after FlowerRandomEvent has rolled a trigger. Callers check it before
		/// starting that coroutine, so a plot runs one pending random event at a time.
		/// </summary>
		bool isFlowerRandomEvent=false;
		/// <summary>
		/// Second child of the countdown bar. Its x scale, from 0 to 1, is the bar's fill.
		/// </summary>
		Transform timeCounterChild;

		/// <summary>
		/// Reused as the load target in InitTuDiStateInfo and as the save buffer in
		/// SetTuDiPlayerPrefs.
		/// </summary>
		TuDiInfo tudiInfo = new TuDiInfo();
		private void Awake()
		{	
			// Every plot subscribes to the same singleton events, so each handler compares its
			// GameObject argument with this.gameObject before it acts. The singletons must already
			// exist when Awake runs.
			UIControl.Instance.SeasonChangeEvent += ChangeTuDiObjStage;
			Seeding.Instance.RollEvent += RollXuQiuInKongDi;
			RollRandomEvent.Instance.RollEvent += RollXuQiuInGrow;

			InputController.Instance.ChanChuEvent += ClearTuDiState;
			UIControl.Instance.JianDaoEvent += HandleJianDaoEvent;
            UIControl.Instance.ChuCaoJiEvent += ClearTuDiState;
			EnergySystem.Instance.UnlockTuDiEvent += HandleUnlockTuDiEvent;
			
			//采摘相关
			Seeding.Instance.CaiZhaiEvent+=HandleCaiZhaiEvent;
			UIControl.Instance.CaiZhaiEndEvent+=HandleCaiZhaiEndEvent;
			
			//第一次解锁地块相关
			Tutorial.Instance.UnlockTuDiEvent += UnlockShowFuXiangKuang;
			Tutorial.Instance.DestroyTuDiFuXiangKuang += HandleDestroyTuDiFuXiangKuang;

			RollRandomEvent.Instance.Event_FlowerRandomEvent+=HandleEvent_FlowerRandomEvent;
		}

		/// <summary>
		/// Runs when a flower random event is settled. It drops the marker, plays the flower
		/// animation and, after clearing isFlowerRandomEvent, always starts a new FlowerRandomEvent
		/// cycle for this plot.
		/// </summary>
		void HandleEvent_FlowerRandomEvent (GameObject targetTuDi, UserEventState eventState, int type)
		{
			if(targetTuDi==this.gameObject)
			{
				Destroy(fuXiangKuang);
				fuXiangKuang=null;
				TuDiObj.GetComponent<FlowerAnimation>().DisplayAnimation();
				isFlowerRandomEvent=false;
				if (!isFlowerRandomEvent)
		        {
		        	StartCoroutine("FlowerRandomEvent");
		        }
			}
		}

		/// <summary>
		/// 销毁地块及拍子，用来生成第二个地块
		/// </summary>
		private void HandleDestroyTuDiFuXiangKuang(GameObject go)
		{
			// Tutorial cleanup: removes this plot's marker if there is one, hides the unlock tip
			// and clears the plot that Tutorial remembered.
			if (go == this.gameObject)
			{
				if (fuXiangKuang != null)
				{
					Destroy(fuXiangKuang);
					fuXiangKuang = null;
				}
				UIControl.Instance.UnlockTuDiTip.SetActive(false);
				Tutorial.Instance.SetUnlockTuDi(null);
			}
		}

		/// <summary>
		/// 花朵详细调解锁的第一块地，显示拍子、需求、"+300"，采花界面原地旋转
		/// </summary>
		private void UnlockShowFuXiangKuang(GameObject go)
		{
			if (go == this.gameObject && fuXiangKuang == null)
			{
				// Shows the PaZi marker offset up and to the left of the plot, and records PaZi as
				// the current need so that a later save keeps it.
				fuXiangKuang = RollRandomEvent.Instance.InitRandomEvent(RandomEventType.PaZi, this.gameObject);
				fuXiangKuang.transform.localPosition += new Vector3(-0.28f,0.2f,0);
				RandomEvent = RandomEventType.PaZi;
				fuXiangKuang.GetComponent<Animator>().enabled = true;
				// Plot tudi07 gets the full-scene spin. Any other plot only gets an edge tip, and
				// only when it lies off screen.
				if (this.gameObject.name == "tudi07")
				{
					BabySystem.EventCount("种植-滑动屏幕-解锁");
					StartCoroutine(RotateScene());
				}
				else
				{
					// The tip is shown when the plot is past the right tenth of the screen or
					// below the screen. On a 1080-pixel-wide screen the limit is 1080 - 108 = 972
					// pixels. The tip only appears while the camera rests at its origin and the
					// map is not in Seed mode.
					Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
					if (screenPos.x > (Screen.width - Screen.width / 10) || screenPos.y < 0)
					{
						if (SceneController.MoveState == SceneController.CameraMoveState.ArriveOriPos || SceneController.MoveState == SceneController.CameraMoveState.ResetArriveOriPos)
						{
							if (SceneController.Instance.CamSte != SceneController.MapState.Seed)
							{
								UIControl.Instance.UnlockTuDiTip.SetActive(true);
								UIControl.Instance.UnlockTuDiTip.transform.localPosition = UIControl.Instance.UnlockTipPosRight.localPosition;
							}
						}
					}
				}
				// Tutorial keeps this plot until HandleDestroyTuDiFuXiangKuang or WaitPaZiDisplay
				// clears it with null.
				Tutorial.Instance.SetUnlockTuDi(this.gameObject);
			}
		}
		
		/// <summary>
		/// Waits for the camera to settle, disables screen raycasting and tweens the UI out. It
		/// then spins the scene one full turn about z and shows the unlock tip.
		/// </summary>
		IEnumerator RotateScene()
		{
			while (SceneController.MoveState != SceneController.CameraMoveState.ArriveOriPos && SceneController.MoveState != SceneController.CameraMoveState.ResetArriveOriPos)
			{
				yield return null;
			}
			
			InputController.Instance.FingerGesture.GetComponent<ScreenRaycaster>().enabled = false;
			Vector3 angle = SceneController.Instance.transform.eulerAngles;
			float currVelocity = 0;
			UIControl.Instance.I_UITweenOut();
			FingerGestures.Instance.gameObject.GetComponent<ScreenRaycaster>().enabled = false;
			// SmoothDamp drives z toward -360 with a 1.5 s smoothing time. The loop ends once z is
			// within 0.5 degrees of -360, and z is then set to 0, which is the same orientation.
			while (360 + angle.z > 0.5f)
			{
				angle.z = Mathf.SmoothDamp(angle.z, -360, ref currVelocity, 1.5f);
				SceneController.Instance.transform.eulerAngles = angle;
				yield return null;
			}
			angle.z = 0;
			SceneController.Instance.transform.eulerAngles = angle;
			Tutorial.Instance.ShowUnlockTuDiTip(this.gameObject);
		}

		/// <summary>
		/// The textures must be fetched before InitTuDiStateInfo runs, because rebuilding a seed or
		/// sprout in winter reads winterTexture.
		/// </summary>
		void Start () 
		{
			winterTexture = ResourceLoad.Instance.WinterTexture;
			notWinterTexture = ResourceLoad.Instance.NotWinterTexture;
			meiHuaYinYing = ResourceLoad.Instance.MeiHuaYinYing;
			meiHuaXueDi = ResourceLoad.Instance.MeiHuaXueDi;

			// The save key is the GameObject name, so plot names must be unique. A plot with no
			// saved record keeps its inspector defaults.
			if(PlayerPrefs.GetString(transform.name)!= string.Empty)
			{	
				//开始游戏时生成
				StartCoroutine(InitTuDiStateInfo ());
			}
			// This is set after the load coroutine has started. InitTuDiStateInfo runs
			// synchronously up to its yield, so the rebuild still sees the flag as false.
			IsNotAwakeDiaoYong = true;
		}

		/// <summary>
		/// 季节态状改变时，改变地块状态
		/// </summary>
		/// <param name="state">季节状态.</param>
		void ChangeTuDiObjStage(SeasonState state)
		{
			//地块的材质改变
			if(TudiState == TuDiStage.ZhongZi || TudiState == TuDiStage.FaYa)
			{
				// Seed and sprout ground textures follow the season. This includes dead plots that
				// died as seeds; plots that died as sprouts keep their model's texture.
				ChangeZhongZiTexture(state);
			}
			else if (TudiState == TuDiStage.DieNotAlive)
			{
				if (TudiStateBeforeDie == TuDiStage.ZhongZi)
				{
					ChangeZhongZiTexture(state);
				}
			}
			else if(TudiState == TuDiStage.Die)
			{
				if (TudiStateBeforeDie == TuDiStage.ZhongZi)
				{
					ChangeZhongZiTexture(state);
				}
			}

			// Empty, locked, unlocking and timed-out plots stop here. A DieNotAlive plant never
			// revives with the season.
			if(TudiState == TuDiStage.DieNotAlive || TudiState == TuDiStage.KongDi 
			   || TudiState == TuDiStage.Lock || TudiState == TuDiStage.Unlock)
			{
				return;
			}
			else
			{
				MeiHuaSpecialControl();
				
				// Skips the first season event that arrives before Start has run, so that event
				// neither kills nor revives the plot.
				if(IsNotAwakeDiaoYong == false)
				{
					IsNotAwakeDiaoYong = true;
					return;
				}
				if(TuDiObj != null)
				{	
					// Out of season, the plant dies through Die, and its countdown and any pending
					// random event are stopped and hidden. For example, a flower whose list lacks
					// Winter dies when the season changes to Winter.
					if(FlowerGrowSeason.Contains(state.ToString()) != true)
					{
						//地块上花朵的死亡
						StopCoroutine("FuXiangKuangXiaoShi");
						Die();
						//游戏中地块上已经生长的花进入某些季节死亡后，会有倒计时需要删除
						if(ShiJianTiao!= null)
						{
							ShiJianTiao.SetActive(false);
						}

						if(TudiStateBeforeDie == TuDiStage.KaiHua && isFlowerRandomEvent)
						{
							StopCoroutine("FlowerRandomEvent");
							if(fuXiangKuang!=null)
							{
								Destroy(fuXiangKuang);
								fuXiangKuang=null;
								RandomEvent=RandomEventType.None;
							}
							isFlowerRandomEvent=false;
						}
					}
					//地块上的花复活
					else if(TudiState == TuDiStage.Die)
					{
						// There is no revival while a child named ChanZi(Clone) is present.
						if(transform.Find("ChanZi(Clone)")!=null)
						{
							return;
						}
						// Revival swaps the two stage fields, so TudiStateBeforeDie becomes Die,
						// and rebuilds the live model for the restored stage.
						Destroy(TuDiObj);
						TudiState = TudiStateBeforeDie;
						TudiStateBeforeDie = TuDiStage.Die;
						Alive();
						if(ShiJianTiao!= null)
						{
							ShiJianTiao.SetActive(true);
						}

						if(TudiState == TuDiStage.KaiHua)
						{
							if(!isFlowerRandomEvent)
							StartCoroutine("FlowerRandomEvent");
						}
					}

					// Saves after either outcome, and also when the season is still in range and
					// nothing changed.
					SetTuDiPlayerPrefs();
				}
			}
		}
		
		private void Alive()
		{
			InstantiateTuDiObj(TudiState);
		}

		/// <summary>
		/// 梅花特殊控制
		/// </summary>
		void MeiHuaSpecialControl()
		{
			// Applies only to a MeiHua in the HuaBao or KaiHua stage. Material slot 2 of the child
			// named MeiHua takes the shader and texture of meiHuaXueDi in winter and of
			// meiHuaYinYing otherwise, so the model needs at least three materials.
			if(TudiState == TuDiStage.HuaBao || TudiState == TuDiStage.KaiHua)
			{
				if(FlowerName == "MeiHua")
				{
					if(StateSeason.Instance.CurrentState == SeasonState.Winter)
					{
						TuDiObj.transform.FindChild(FlowerName).renderer.materials[2].shader = meiHuaXueDi.shader;
						TuDiObj.transform.FindChild(FlowerName).renderer.materials[2].mainTexture = meiHuaXueDi.mainTexture;
					}
					else
					{
						TuDiObj.transform.FindChild(FlowerName).renderer.materials[2].shader = meiHuaYinYing.shader;
						TuDiObj.transform.FindChild(FlowerName).renderer.materials[2].mainTexture = meiHuaYinYing.mainTexture;
					}	
				}
			}
		}

		/// <summary>
		/// 改变种子阶段的纹理
		/// </summary>
		/// <param name="state">State.</param>
		void ChangeZhongZiTexture(SeasonState state)
		{
			// Dead seed plots show a single die texture on slot 0. Live seeds and sprouts get the
			// season texture in every material slot.
			if(state == SeasonState.Winter)
			{
				if(TudiState == TuDiStage.Die || TudiState == TuDiStage.DieNotAlive)
				{
					TuDiObj.renderer.materials[0].mainTexture = ResourceLoad.Instance.WinterDieTexture;
				}
				else
				{
					for (int i =0; i<TuDiObj.renderer.materials.Length; i++)
					{
						TuDiObj.renderer.materials[i].mainTexture = winterTexture[i];
					}
				}
			}
			else
			{
				if(TudiState == TuDiStage.Die || TudiState == TuDiStage.DieNotAlive)
				{
					TuDiObj.renderer.materials[0].mainTexture = ResourceLoad.Instance.NotWinterDieTexture;
				}
				else
				{
					for (int i =0; i<TuDiObj.renderer.materials.Length; i++)
					{
						TuDiObj.renderer.materials[i].mainTexture = notWinterTexture[i];
					}
				}
			}
		}

		/// <summary>
		/// 花朵地块死亡状态处理
		/// </summary>
		void Die()
		{
			// Empty, locked and picked plots are left as they are, and so are plots already dead
			// by season.
			if (TudiState == TuDiStage.KongDi || TudiState == TuDiStage.Lock || TudiState == TuDiStage.CaiZhai)
			{
				return;
			}
			if (TudiState == TuDiStage.Die)
			{
				return;
			}

			ChangeToDieState();
		}

		/// <summary>
		/// 显示状态转化为死亡状态处理
		/// </summary>
		void ChangeToDieState()
		{
			// Order matters here. The old model is queued for destruction, the live stage is saved
			// into TudiStateBeforeDie, and DieStateChange builds the withered model from that
			// stage before TudiState becomes Die.
			Destroy (TuDiObj);
			TudiStateBeforeDie = TudiState;

			DieStateChange (TudiState);
			TudiState = TuDiStage.Die;
			TuDiObj.transform.parent = Seeding.Instance.FlowerParent;
			// Stops the need countdown and removes its marker.
			StopCoroutineFuXiangKuang ();
			if (fuXiangKuang != null) 
			{
				Destroy (fuXiangKuang);
			}
			
			SetTuDiPlayerPrefs ();
		}

		/// <summary>
		/// 显示状态转化为死亡状态的具体处理，不受花朵死亡时具体类型的影响
		/// </summary>
		/// <param name="state">花朵显示阶段：种子、发芽、含苞、开花</param>
		void DieStateChange(TuDiStage state)
		{
			switch (state)
			{
			case TuDiStage.ZhongZi:
				ZhongZiDie();
				break;
				
			case TuDiStage.FaYa:
				//发芽死亡为表现为水晶
				if (FlowerName == "HeHua" || FlowerName == "ShuiXianHua")
				{
					TuDiObj = (GameObject)Instantiate (ResourceLoad.Instance.FaYa_Die_ShuiChi, transform.position, transform.rotation);
				}
				else 
				{ 
					TuDiObj = (GameObject)Instantiate (ResourceLoad.Instance.FaYa_Die, transform.position, transform.rotation);
				}
				break;
				
			case TuDiStage.HuaBao:
				Die_LuoYeOrKuWei();
				break;
				
			case TuDiStage.KaiHua:
				Die_LuoYeOrKuWei();
				break;
			}
		}
		/// <summary>
		/// 含苞或开花死亡落叶或枯萎
		/// </summary>
		void Die_LuoYeOrKuWei()
		{
			// LuoYe reuses the living model of the stage the plant died in, with its Animator off.
			// The colour texture goes to the first material named FlowerName + " (Instance)", the
			// suffix Unity gives instanced materials, and that material's alpha goes to 0. For
			// example, a KaiHua MeiHua with colour Red loads Dynamic_Flower/KaiHua/MeiHua/MeiHua
			// and Dynamic_Flower/Materials/MeiHua/MeiHua_Red.
			if (DieType == "LuoYe")
			{
				TuDiObj = (GameObject)Instantiate(Resources.Load ("Dynamic_Flower/"+TudiStateBeforeDie.ToString()+"/"+FlowerName+"/"+FlowerName),transform.position, transform.rotation);
				TuDiObj.GetComponent<Animator>().enabled = false;
				Material[] mats = TuDiObj.transform.FindChild(FlowerName).renderer.materials;
				Texture tex = (Texture)Resources.Load("Dynamic_Flower/Materials/"+FlowerName+"/"+FlowerName+"_"+FlowerColor);
				for (int i = 0; i < mats.Length; i++)
				{
					if(mats[i].name == FlowerName + " (Instance)")
					{
						mats[i].mainTexture = tex;
						//根据调用次数，是否要实现渐变效果
						if (IsNotAwakeDiaoYong == false)
						{
							Color c = mats[i].color;
							c.a = 0f;
							mats[i].color = c;
						}
						else
						{
							StartCoroutine(AlphaFade(mats[i], 0f));
						}
						break;
					}
				}
			}
			else
			{
				//荷花死亡为水池中的枯花
				if (FlowerName == "HeHua")
				{
					// Other death types use the generic withered model. In this branch only HeHua
					// takes the pool variant.
					TuDiObj = (GameObject)Instantiate (ResourceLoad.Instance.Flower_Die_ShuiChi, transform.position, transform.rotation);
				}
				else
				{
					TuDiObj = (GameObject)Instantiate (ResourceLoad.Instance.Flower_Die, transform.position, transform.rotation);
				}
			}
		}

		/// <summary>
		/// 花朵渐变
		/// </summary>
		/// <param name="mat">具体渐变的材质</param>
		/// <param name="targetAlpha">渐变的最终值</param>
		IEnumerator AlphaFade(Material mat, float targetAlpha)
		{
			// SmoothDamp with a 0.5 s smoothing time moves alpha toward the target and stops once
			// it is within 0.01 of it. The velocity lives in the currVelocity field.
			Color flowerColor = mat.color;

			while (Mathf.Abs(flowerColor.a - targetAlpha) > 0.01f)
			{
				flowerColor.a = Mathf.SmoothDamp(flowerColor.a, targetAlpha, ref currVelocity, 0.5f);
				mat.color = flowerColor;
				yield return null;
			}
		}
		
		/// <summary>
		/// Velocity carried between frames by AlphaFade's SmoothDamp.
		/// </summary>
		float currVelocity = 0;//当前渐变速度

		/// <summary>
		/// 直接枯萎花朵地块（没有经历其他阶段直接枯萎）
		/// </summary>
		/// <param name="state"> 即将枯萎时的花朵所处阶段</param>
		void ZhiWuDieNotAlive(TuDiStage state)
		{		
			// Used both when a need times out and when a saved DieNotAlive plot is rebuilt. Seed
			// deaths go through ZhongZiDie, and HeHua and ShuiXianHua get pool variants for every
			// other stage.
			switch (state)
			{
			case TuDiStage.ZhongZi:
				ZhongZiDie();
				break;

			case TuDiStage.FaYa:
				if (FlowerName == "HeHua" || FlowerName == "ShuiXianHua")
				{
					TuDiObj = (GameObject)Instantiate (ResourceLoad.Instance.FaYa_Die_ShuiChi, transform.position, transform.rotation);
				}
				else 
				{ 
					TuDiObj = (GameObject)Instantiate (ResourceLoad.Instance.FaYa_Die, transform.position, transform.rotation);
				}
				break;

			case TuDiStage.HuaBao:
				if (FlowerName == "HeHua" || FlowerName == "ShuiXianHua")
				{
					TuDiObj = (GameObject)Instantiate (ResourceLoad.Instance.Flower_Die_ShuiChi, transform.position, transform.rotation);
				}
				else
				{
					TuDiObj = (GameObject)Instantiate (ResourceLoad.Instance.Flower_Die, transform.position, transform.rotation);
				}
				break;

			case TuDiStage.KaiHua:
				if (FlowerName == "HeHua" || FlowerName == "ShuiXianHua")
				{
					TuDiObj = (GameObject)Instantiate (ResourceLoad.Instance.Flower_Die_ShuiChi, transform.position, transform.rotation);
				}
				else
				{
					TuDiObj = (GameObject)Instantiate (ResourceLoad.Instance.Flower_Die, transform.position, transform.rotation);
				}
				break;
			}

			// Marks the plot as timed out, a state that ChangeTuDiObjStage never revives, and
			// saves it.
			TudiState = TuDiStage.DieNotAlive;
			TuDiObj.transform.parent = Seeding.Instance.FlowerParent;
			SetTuDiPlayerPrefs ();
		}

		/// <summary>
		/// 种子阶段死亡
		/// </summary>
		void ZhongZiDie()
		{
			// Any FlowerType other than "Flower" uses the ShuZhongZi die model. The die texture
			// follows the current season.
			if (FlowerType == "Flower")
			{
				if (FlowerName == "HeHua" || FlowerName == "ShuiXianHua")
				{
					TuDiObj = (GameObject)Instantiate (ResourceLoad.Instance.HuaZhongZi_Die_ShuiChi, transform.position, transform.rotation);
				}
				else
				{
					TuDiObj = (GameObject)Instantiate (ResourceLoad.Instance.HuaZhongZi_Die, transform.position, transform.rotation);
				}
			}
			else
			{
				TuDiObj = (GameObject)Instantiate (ResourceLoad.Instance.ShuZhongZi_Die, transform.position, transform.rotation);
			}
			
			if (StateSeason.Instance.CurrentState != SeasonState.Winter)
			{
				TuDiObj.renderer.material.mainTexture = ResourceLoad.Instance.NotWinterDieTexture;
			}
			else
			{
				TuDiObj.renderer.material.mainTexture = ResourceLoad.Instance.WinterDieTexture;
			}
		}

		/// <summary>
		/// 初始化地块
		/// </summary>
		IEnumerator InitTuDiStateInfo()
		{
			// Reads the JSON that SetTuDiPlayerPrefs wrote and copies the same nine fields back
			// before rebuilding the model.
			string tudiStateInfoStr = PlayerPrefs.GetString(transform.name);
			tudiInfo = JsonMapper.ToObject<TuDiInfo>(tudiStateInfoStr);

			TudiState = tudiInfo.TudiState;
			FlowerName = tudiInfo.FlowerName;
			FlowerColor = tudiInfo.FlowerColor;
			FlowerGrowSeason = tudiInfo.FlowerGrowSeason;
			FlowerType = tudiInfo.FlowerType;
			NextUnLockColor = tudiInfo.NextUnLockColor;
			DieType = tudiInfo.DieType;
			RandomEvent = tudiInfo.RandomEvent;
			TudiStateBeforeDie = tudiInfo.TudiStateBeforeDie;
			// Weeds are removed for every loaded state except Lock and Unlock, including an empty
			// plot that has already been unlocked.
			if (TudiState != TuDiStage.Lock && TudiState != TuDiStage.Unlock)
			{
				DestroyZaCao();
			}
			
			// Runs synchronously within the coroutine's first step, before the yield.
			InstantiateTuDiObj(TudiState);

			yield return null;
		}

		/// <summary>
		/// 根据地块状态实例化花朵
		/// </summary>
		void InstantiateTuDiObj(TuDiStage state)
		{
			// KongDi and Lock have no case, so nothing is built for them.
			switch (state)
			{
			case TuDiStage.ZhongZi:
				ZhongZiOrFaYaStateInit();
				break;
			case TuDiStage.FaYa:
				ZhongZiOrFaYaStateInit();
				break;
			case TuDiStage.CaiZhai:
				InitHuaBaoOrHuaOrCaiZhai();
				break;
			case TuDiStage.HuaBao:
				InitHuaBaoOrHuaOrCaiZhai();
				break;
			case TuDiStage.KaiHua:
				InitHuaBaoOrHuaOrCaiZhai();
				// A loaded flower in bloom restarts its random-event cycle.
				if(!isFlowerRandomEvent)
		        {
		        	StartCoroutine("FlowerRandomEvent");
		        }
				break;
			case TuDiStage.Die:
				DieStateChange(TudiStateBeforeDie);
				break;
			case TuDiStage.DieNotAlive:
				ZhiWuDieNotAlive(TudiStateBeforeDie);
				break;
			case TuDiStage.Unlock:
				UnlockStateInit();
				break;
			}
			// Models live under the shared FlowerParent, not under the plot. Every built stage
			// except CaiZhai also gets its need marker back.
			if (TuDiObj != null)
			{
				TuDiObj.transform.parent = Seeding.Instance.FlowerParent;
				if (TudiState != TuDiStage.CaiZhai)
				{
					InitFuXiangKuang ();
				}
			}
		}

		//地块被解锁后已经出现杂草，重开游戏出现活着的花朵时需要销毁
		private void DestroyZaCao()
		{
			// Random.Range with ints excludes the maximum, so the soil material index is 3, 4 or
			// 5.
			Transform zacao = transform.FindChild("zacao");
			if(zacao!= null)
			{
				int tudiMaterial = Random.Range(3,6);
				transform.renderer.material = SeasonTextureChange.Instance.Materials[tudiMaterial];
				Destroy(zacao.gameObject);
			}
		}
		/// <summary>
		/// 解锁后的地块，将花换成解锁标志即可
		/// </summary>
		void UnlockStateInit()
		{
			// An Unlock plot builds no model. It only moves the shared KuoJianBiaoZhi marker onto
			// itself.
			EnergySystem.Instance.KuoJianBiaoZhi.transform.position = transform.position;
			EnergySystem.Instance.KuoJianBiaoZhi.transform.rotation = transform.rotation;
		}
		
		/// <summary>
		/// 花或树种子阶段、发芽阶段的初始化
		/// </summary>
		void ZhongZiOrFaYaStateInit()
		{
			// Picks one of six prefabs from three choices: the FlowerType, whether the flower is
			// HeHua or ShuiXianHua, and the stage. Outside winter the prefab's own textures are
			// kept.
			if (FlowerType == "Flower")
			{
				if (FlowerName == "HeHua" || FlowerName == "ShuiXianHua")
				{
					if (TudiState == TuDiStage.ZhongZi)
					{
						TuDiObj = (GameObject)Instantiate(ResourceLoad.Instance.HuaZhongZi_ShuiChi, transform.position, transform.rotation);
					}
					else
					{
						TuDiObj = (GameObject)Instantiate(ResourceLoad.Instance.HuaYa_ShuiChi, transform.position, transform.rotation);
					}
				}
				else
				{
					if (TudiState == TuDiStage.ZhongZi)
					{
						TuDiObj = (GameObject)Instantiate(ResourceLoad.Instance.HuaZhongZi, transform.position, transform.rotation);
					}
					else
					{
						TuDiObj = (GameObject)Instantiate(ResourceLoad.Instance.HuaYa, transform.position, transform.rotation);
					}
				}
			}
			else
			{
				if (TudiState == TuDiStage.ZhongZi)
				{
					TuDiObj = (GameObject)Instantiate(ResourceLoad.Instance.ShuZhongZi, transform.position, transform.rotation);
				}
				else {
					TuDiObj = (GameObject)Instantiate(ResourceLoad.Instance.ShuYa, transform.position, transform.rotation);
				}
			}	

			if (StateSeason.Instance.CurrentState == SeasonState.Winter)
			{
				for (int i =0; i<TuDiObj.renderer.materials.Length; i++)
				{
					TuDiObj.renderer.materials[i].mainTexture = winterTexture[i];
				}
			}
		}

        /// <summary>
        /// Called after seeding. The rolled need is stored, its marker is hidden and the plot is
        /// saved, and TimeCounter then fills the bar to 0.25 before revealing the marker.
        /// </summary>
        private void RollXuQiuInKongDi(GameObject targetTuDi, string type)
		{
			if(targetTuDi == this.gameObject && type == "FuXiangKuangOrFlowerShow")
			{
				RandomEvent = RollRandomEvent.Instance.RollFlowerGrowEvent();
				// A Shui need is swapped to YangGuang for HeHua and ShuiXianHua. The same swap
				// appears in RollXuQiuInGrow and FlowerRandomEvent.
				if(RandomEvent == RandomEventType.Shui )
				{
					if(FlowerName =="ShuiXianHua"||FlowerName=="HeHua")
					{
						RandomEvent = RandomEventType.YangGuang;
					}
				}
				fuXiangKuang = RollRandomEvent.Instance.InitRandomEvent(RandomEvent, this.gameObject);
				//如果是新生成的地块，开始先显示为禁用,花朵出现后再启动倒计时
				fuXiangKuang.SetActive(false);
				SetTuDiPlayerPrefs();
				
				StartCoroutine(TimeCounter(0.25f));
				
			}
		}

		/// <summary>
		/// Animates the bar fill toward scale once the model is active. Each frame x moves by Lerp
		/// with factor 2 * time; in the Freedom state time is divided by a whole number from 1 to
		/// 4, and in KaiHua it is doubled. The loop ends within 0.02 of scale. This coroutine is
		/// started with an IEnumerator, so StopCoroutine by name does not stop it.
		/// </summary>
		IEnumerator TimeCounter(float scale)
		{
			while (!TuDiObj.activeSelf) 
			{
				yield return null;
			}
			InitJiShiTiao();

			timeCounterChild = ShiJianTiao.transform.GetChild(1);
			Texture tex =null;
			Vector3 timeCounterChildScale = timeCounterChild.localScale;
			float randomTimeFactor=Random.Range(1, 5);

			while(Mathf.Abs(timeCounterChildScale.x- scale)>0.02f)
			{
				float time = Time.deltaTime;
				if(GameState.Instance.CurrentState==Game_States.Freedom)
				{
					time=Time.deltaTime/randomTimeFactor;
				}
				if(TudiState==TuDiStage.KaiHua)
				{
					time*=2;
				}
				// The fill band picks the bar colour texture, with limits at 0.25, 0.5, 0.75 and
				// 1.
				if( timeCounterChildScale.x >= 0 && timeCounterChildScale.x <=0.25f)
				{
					tex = ResourceLoad.Instance.ShiJianTiaoHong;
				}
				else if (timeCounterChildScale.x > 0.25 && timeCounterChildScale.x <=0.5f)
				{
					tex = ResourceLoad.Instance.ShiJianTiaoZi;
				}
				else if (timeCounterChildScale.x > 0.5f && timeCounterChildScale.x <=0.75f)
				{
					tex = ResourceLoad.Instance.ShiJianTiaoLan;
				}
				else if (timeCounterChildScale.x > 0.75f && timeCounterChildScale.x <= 1)
				{
					tex = ResourceLoad.Instance.ShiJianTiaoLv;
				}

				timeCounterChild.renderer.material.mainTexture = tex;
				timeCounterChildScale.x = Mathf.Lerp(timeCounterChildScale.x, scale, time * 2);
				timeCounterChild.localScale = timeCounterChildScale;
				yield return null;
			}

			if (fuXiangKuang != null)
			{
				Tutorial.Instance.TapFuXiangKuangTip(TudiState, fuXiangKuang.transform.position);
			}
			
			//开花节点，直接生成花朵
			if(TudiState==TuDiStage.KaiHua)
			{
				// A HuaBao plot is switched to KaiHua right after this bar starts filling. Once
				// the bar is full, the bar and marker are dropped, and WaitJiShiQiOver sets the
				// stage back to HuaBao before it calls Flower.Grow; the random event cycle then
				// restarts.
				Tutorial.Instance.GrowFlowerTapTip();
				Destroy(ShiJianTiao);
				ShiJianTiao=null;
				Destroy(fuXiangKuang);
				fuXiangKuang=null;
				RandomEvent=RandomEventType.None;
				WaitJiShiQiOver();
				if(!isFlowerRandomEvent)
		        {
		        	StartCoroutine("FlowerRandomEvent");
		        }
			}
			else
			{
				if (fuXiangKuang != null)
				{
					// For other stages the marker appears, and FuXiangKuangXiaoShi starts draining
					// the bar from that stage's fill level.
					fuXiangKuang.SetActive(true);
					if (GameState.Instance.CurrentState == Game_States.Tutorial_Freedom)
					{
						fuXiangKuang.GetComponent<Animator>().enabled = true;
					}
				}
				StartCoroutine("FuXiangKuangXiaoShi");
			}
		}

		/// <summary>
		/// 生长中的地块满足需求后，生成新需求并进入下一阶段
		/// </summary>
		private void RollXuQiuInGrow(GameObject targetTuDi, string type)
		{
			// Fill targets by stage: ZhongZi fills to 0.5, FaYa to 0.75 and HuaBao to 1. ZhongZi
			// and FaYa grow at once with a growth effect. HuaBao is only marked KaiHua here, and
			// its growth call comes when TimeCounter finishes.
			if(targetTuDi == this.gameObject && type == "RollXuQiuEvent")
			{
				RandomEvent = RollRandomEvent.Instance.RollFlowerGrowEvent();
				if(RandomEvent == RandomEventType.Shui )
				{
					if(FlowerName =="ShuiXianHua"||FlowerName=="HeHua")
					{
						RandomEvent = RandomEventType.YangGuang;
					}
				}
				fuXiangKuang = RollRandomEvent.Instance.InitRandomEvent(RandomEvent, this.gameObject);
				fuXiangKuang.SetActive(false);

				if(TudiState == TuDiStage.ZhongZi)
				{
					StartCoroutine(TimeCounter(0.5f));
				}
				else if(TudiState == TuDiStage.FaYa)
				{
					StartCoroutine(TimeCounter(0.75f));
				}
				else if(TudiState == TuDiStage.HuaBao)
				{
					StartCoroutine(TimeCounter(1f));
				}

				if(TudiState != TuDiStage.HuaBao)
				{
					Flower.Instance.Grow(transform.position, transform.rotation, gameObject, Seeding.Instance.FlowerParent);//生长
					StartCoroutine(ZhongZiChuXian(gameObject));
				}
				else
				{
					TudiState = TuDiStage.KaiHua;
				}
			}
		}

		/// <summary>
		/// Spawns the ShengZhang effect under the plot and removes it after 1.5 s.
		/// </summary>
		IEnumerator ZhongZiChuXian(GameObject targetTuDi)
		{
			//种子出现前，在地块中心显示生长特效
			GameObject effect = (GameObject)Instantiate(ResourceLoad.Instance.ShengZhang, targetTuDi.transform.position, targetTuDi.transform.rotation);
			effect.transform.parent = targetTuDi.transform;
			yield return new WaitForSeconds(1.5f);
			Destroy(effect);
		}

		/// <summary>
		/// 种子阶段倒计时结束，地块状态改变
		/// </summary>
		void WaitJiShiQiOver()
		{
			TudiState = TuDiStage.HuaBao;
			Flower.Instance.Grow(transform.position, transform.rotation, gameObject,Seeding.Instance.FlowerParent);//生长
			StartCoroutine(ZhongZiChuXian(gameObject));//先生长特效
			// Also stops any need countdown that is still running.
			StopCoroutineFuXiangKuang ();
		}

		IEnumerator FlowerRandomEvent()
		{
			// Integer Random.Range excludes the maximum, so this is a 50% chance of 0 or 1. A 0
			// does nothing, and isFlowerRandomEvent stays false.
			int yesOrNo=Random.Range(0,2);//0是不触发，1是触发
			if(yesOrNo==0)
			{
				yield return null;
			}
			else
			{
				isFlowerRandomEvent=true;
				//等待随机时间120~180秒
				float delayTime=Random.Range(120,180);
				yield return new WaitForSeconds(delayTime);
				RandomEvent=RollRandomEvent.Instance.RollFlowerGrowEvent();//随机要求类型
				if(RandomEvent == RandomEventType.Shui )
				{
					if(FlowerName =="ShuiXianHua"||FlowerName=="HeHua")
					{
						RandomEvent = RandomEventType.YangGuang;
					}
				}
				fuXiangKuang=RollRandomEvent.Instance.InitRandomEvent(RandomEvent, this.gameObject);//生成花朵随机事件
			}
		}
        /// <summary>
        /// 初始化复想框及其需求物显示的状态
        /// </summary>
        void InitFuXiangKuang()
        {
            // Plots in bloom and plots dead by season get no marker. DieNotAlive plots get the
            // marker for their stored need, which is ChanZi after a timeout, and no countdown.
            if (TudiState == TuDiStage.Die || TudiState == TuDiStage.KaiHua)
            {
                return;
            }
            else
            {
                fuXiangKuang = RollRandomEvent.Instance.InitRandomEvent(RandomEvent, gameObject);
                if (TudiState != TuDiStage.DieNotAlive)
                {
                    StartCoroutine("FuXiangKuangXiaoShi");
                }
            }
        }
		
		/// <summary>
		/// Creates the bar only once, under the plot with the prefab's local transform. TimeCounter
		/// and FuXiangKuangXiaoShi share it.
		/// </summary>
		private void InitJiShiTiao() {
			if (ShiJianTiao == null){
				ShiJianTiao = (GameObject)Instantiate(ResourceLoad.Instance.ShiJianTiao, transform.position, transform.rotation);

				ShiJianTiao.transform.parent = transform;
				ShiJianTiao.transform.localPosition = ResourceLoad.Instance.ShiJianTiao.transform.localPosition;
				ShiJianTiao.transform.localRotation = ResourceLoad.Instance.ShiJianTiao.transform.localRotation;
				ShiJianTiao.transform.localScale = ResourceLoad.Instance.ShiJianTiao.transform.localScale;
			}
		}
		
		/// <summary>
		/// 复向框消失计时器（跟ScaleDown(Sun)）
		/// </summary>
		IEnumerator FuXiangKuangXiaoShi()
		{
			// Starting fill by stage: ZhongZi 0.25, FaYa 0.5, HuaBao 0.75.
			InitJiShiTiao();//生成计时条并计算计时条大小
			timeCounterChild = ShiJianTiao.transform.GetChild(1);
			Texture tex=null;
			if(TudiState == TuDiStage.ZhongZi)
			{
				timeCounterChild.localScale = new Vector3(0.25f, 1, 1);
			}
			else if(TudiState == TuDiStage.FaYa)
			{
				timeCounterChild.localScale = new Vector3(0.5f, 1, 1);
			}
			else if(TudiState == TuDiStage.HuaBao)
			{
				timeCounterChild.localScale = new Vector3(0.75f, 1, 1);
			}

			Vector3 timeCounterChildScale = timeCounterChild.localScale;
			//教学种植阶段计时条不滚动
			if(GameState.Instance.CurrentState==Game_States.Tutorial_Plant)
			{
				// In the Tutorial_Plant state the bar is set but never drains, and this coroutine
				// ends here.
				yield return null;
				yield break;
			}

			//每帧滚动，滚动条缩短，显示位置颜色变化
			while(Mathf.Abs(timeCounterChildScale.x)>0.01f&&timeCounterChild!=null)
			{
				if( timeCounterChildScale.x >= 0 && timeCounterChildScale.x <=0.25f)
				{
					tex = ResourceLoad.Instance.ShiJianTiaoHong;
				}
				else if (timeCounterChildScale.x > 0.25 && timeCounterChildScale.x <=0.5f)
				{
					tex = ResourceLoad.Instance.ShiJianTiaoZi;
				}
				else if (timeCounterChildScale.x > 0.5f && timeCounterChildScale.x <=0.75f)
				{
					tex = ResourceLoad.Instance.ShiJianTiaoLan;
				}
				else if (timeCounterChildScale.x > 0.75f && timeCounterChildScale.x <= 1)
				{
					tex = ResourceLoad.Instance.ShiJianTiaoLv;
				}

				//闪烁警报
				if (Mathf.Abs(timeCounterChildScale.x) < 0.1f  && fuXiangKuang != null)
				{
					if (!fuXiangKuang.GetComponent<Animator>().enabled)
					{
						fuXiangKuang.GetComponent<Animator>().enabled = true;
					}
				}

				timeCounterChild.renderer.material.mainTexture = tex;
				// Each frame keeps 1 - deltaTime/20 of the fill, close to exponential decay with a
				// 20 s time constant. The bar therefore reaches 0.01 after about 20 * ln(x0 /
				// 0.01) seconds: about 64 s from 0.25, 78 s from 0.5 and 86 s from 0.75.
				timeCounterChildScale.x = Mathf.Lerp(timeCounterChildScale.x, 0, Time.deltaTime/20);
				timeCounterChild.localScale = timeCounterChildScale;
				yield return null;
			}

			//失去此阶段的生长资源，花朵死亡删除所有依赖父物体
			if(fuXiangKuang !=null)
			{
				// Death happens only if fuXiangKuang still refers to a live marker at this point.
				// The plant is then torn down as DieNotAlive from its current stage, the need
				// becomes ChanZi, and InitFuXiangKuang shows that marker.
				Destroy(fuXiangKuang);
				TudiStateBeforeDie = TudiState;
				Destroy(TuDiObj);
				RandomEvent = RandomEventType.ChanZi;
				Destroy(ShiJianTiao);
				ShiJianTiao = null;
				ZhiWuDieNotAlive(TudiState);
				//测试埋点
				BabySystem.EventCount("种植-死亡");
				//死亡后地块上显示铲子需求
				InitFuXiangKuang();
			}
		}
        /// <summary>
        /// 初始化 花苞、花、采摘花状态
        /// </summary>
        void InitHuaBaoOrHuaOrCaiZhai()
        {
            // Destroys any previous model before loading Dynamic_Flower/<stage>/<name>/<name> from
            // Resources.
            if (TuDiObj != null)
            {
                Destroy(TuDiObj);
            }

            TuDiObj = (GameObject)Instantiate(Resources.Load("Dynamic_Flower/" + TudiState.ToString() + "/" + FlowerName + "/" + FlowerName), transform.position, transform.rotation);
            Texture tex = (Texture)Resources.Load("Dynamic_Flower/Materials/" + FlowerName + "/" + FlowerName + "_" + FlowerColor);
            Material[] mats;
            // The CaiZhai model keeps its materials on the root. The other stages keep them on the
            // child named FlowerName.
            if (TudiState != TuDiStage.CaiZhai)
            {
                mats = TuDiObj.transform.FindChild(FlowerName).renderer.materials;
            }
            else
            {
                mats = TuDiObj.transform.renderer.materials;
            }

            for (int i = 0; i < mats.Length; i++)
            {
                if (mats[i].name == FlowerName + " (Instance)")
                {
                    mats[i].mainTexture = tex;
                    break;
                }
            }

            MeiHuaSpecialControl();
            if (TudiState != TuDiStage.CaiZhai)//花苞、花状态下 自动添加上下浮动跟花朵旋转动画脚本
            {
                TuDiObj.AddComponent("FlowerAnimation");
                TuDiObj.GetComponent<FlowerAnimation>().targetTuDi = this.gameObject;
            }
        }
		
		/// <summary>
		/// 购买或者解锁花朵后直接开花
		/// </summary>
        /// <param name="tudiState">花朵生长阶段</param>
        /// <param name="info">花朵具体信息</param>
        /// <param name="tudiObj">具体的花朵显示实例对象</param>
		public void SetTuDiState(TuDiStage tudiState,FlowerInfo info,GameObject tudiObj)
		{
			// Public entry that sets a plot straight to a given stage from a FlowerInfo and an
			// existing model. It saves, but it builds nothing and starts no countdown.
			TudiState = tudiState;
			FlowerName = info.FlowerName;
			FlowerColor = info.FlowerColor;
			FlowerGrowSeason = info.FlowerGrowSeason;
			FlowerType = info.FlowerType;
			NextUnLockColor = info.NextUnLockColor;
			DieType = info.DieType;
			TuDiObj = tudiObj;
			SetTuDiPlayerPrefs ();
		}
		
		/// <summary>
		/// 消除地块上状态
		/// </summary>
		/// <param name="go">事件消息发送地块.</param>
        private void ClearTuDiState(GameObject go) 
		{
			if (go == this.gameObject )
			{
                if (TudiState != TuDiStage.KongDi && TudiState != TuDiStage.Unlock && TudiState != TuDiStage.Lock )//如果状态是直接枯萎，也要删除复想框
                {
                    // The collider stays off until ChanZiDisplay finishes, so raycasts miss the
                    // plot during the shovel animation.
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                    if (TudiState == TuDiStage.DieNotAlive)
                    {
                        Destroy(fuXiangKuang);
                        fuXiangKuang = null;
                    }
                    //测试埋点
                    BabySystem.EventCount("种植-铲除");
                    // These stops by name work because both coroutines are started with
                    // StartCoroutine(string).
                    StopCoroutine("FuXiangKuangXiaoShi");
                    StopCoroutine("FlowerRandomEvent");
                    isFlowerRandomEvent=false;
                    StartCoroutine(ChanZiDisplay()); 
                }
			}
		}

		IEnumerator ChanZiDisplay()
		{
			GameObject chanzi = (GameObject)Instantiate(ResourceLoad.Instance.ChanZi, transform.position, transform.rotation);
			chanzi.transform.parent = transform;
			chanzi.transform.localPosition = ResourceLoad.Instance.ChanZi.transform.localPosition;
			chanzi.transform.localRotation = ResourceLoad.Instance.ChanZi.transform.localRotation;
			chanzi.transform.localScale = ResourceLoad.Instance.ChanZi.transform.localScale;
			Animator chanziAnimator = chanzi.GetComponent<Animator>();
			AnimatorStateInfo stateInfo = chanziAnimator.GetCurrentAnimatorStateInfo (0);
			SoundController.PlayYinXiao ("48清除荒地", 0f, true);
			// Waits until the Animator's first layer has finished one pass of its current state,
			// that is normalizedTime 1.
			while(stateInfo.normalizedTime < 1.0f)
			{
				stateInfo = chanziAnimator.GetCurrentAnimatorStateInfo (0);
				yield return null;
			}
			Destroy (chanzi);
			ClearTuDi();
			gameObject.GetComponent<BoxCollider>().enabled = true;
		}

		/// <summary>
		/// 消除地块状态数据
		/// </summary>
		void ClearTuDi()
		{
			// Resets to an empty plot and saves it. The record is then a KongDi JSON rather than
			// an empty string, so Start will still load it.
			TudiState = TuDiStage.KongDi;
			FlowerName = null;
			FlowerColor = null;
			FlowerGrowSeason = null;
			FlowerType = null;
			NextUnLockColor = null;
			DieType = null;
			RandomEvent = RandomEventType.None;
			TudiStateBeforeDie = TuDiStage.Null;

			if (fuXiangKuang != null)
			{
				StopCoroutineFuXiangKuang();
				Destroy (fuXiangKuang);
				fuXiangKuang = null;
			}

			Destroy (TuDiObj);
			TuDiObj = null;

			if (ShiJianTiao != null)
			{
				Destroy (ShiJianTiao);
				ShiJianTiao = null;
			}

			tudiStateRecodeStr = string.Empty;
			SetTuDiPlayerPrefs ();
		}
		
		/// <summary>
		/// Public swap to a new stage and model. The old model is destroyed and the state is saved.
		/// </summary>
		public void ChangeTuDiState(TuDiStage tudiState,GameObject tudiObj)
		{	
			TudiState = tudiState;
			Destroy(TuDiObj);
			TuDiObj = tudiObj;
			SetTuDiPlayerPrefs();
		}

        /// <summary>
        /// 保存地块数据以及生成json
        /// </summary>
        void SetTuDiPlayerPrefs(){
			// Serialised with LitJson under the plot name. InitTuDiStateInfo reads the same key.
			WriteTuDiInfo ();
			tudiStateRecodeStr = JsonMapper.ToJson(tudiInfo);
			PlayerPrefs.SetString(transform.name,tudiStateRecodeStr);
			
		}
		
		/// <summary>
		/// Copies the same nine fields that InitTuDiStateInfo restores, so a new saved field must
		/// be added in both places.
		/// </summary>
		void WriteTuDiInfo (){
			tudiInfo.TudiState = TudiState;
			tudiInfo.FlowerName = FlowerName;
			tudiInfo.FlowerColor = FlowerColor;
			tudiInfo.FlowerGrowSeason = FlowerGrowSeason;
			tudiInfo.FlowerType = FlowerType;
			tudiInfo.NextUnLockColor = NextUnLockColor;
			tudiInfo.RandomEvent = RandomEvent;
			tudiInfo.TudiStateBeforeDie = TudiStateBeforeDie;
			tudiInfo.DieType = DieType;
			
		}
		
		public void StopCoroutineFuXiangKuang()
		{
			StopCoroutine("FuXiangKuangXiaoShi");
		}


		/// <summary>
		/// 剪刀剪花
		/// </summary>
		/// <param name="targetTuDi">Target tu di.</param>
		private void HandleJianDaoEvent(GameObject targetTuDi){
			// Cutting removes any random-event marker and stops the random event cycle before
			// JianDaoDisplay runs.
			if(targetTuDi == this.gameObject){
				if (fuXiangKuang!= null)
				{
					Destroy(fuXiangKuang);
					fuXiangKuang = null;
					RandomEvent = RandomEventType.None;
				}
				StopCoroutine("FlowerRandomEvent");
				isFlowerRandomEvent=false;
				StartCoroutine(JianDaoDisplay());
			}
		}

		private void HandleCaiZhaiEndEvent(GameObject targetTuDi)
		{
			if(targetTuDi == this.gameObject)
			{
				//单个地块缓存数据
				GetSetCaiZhaiFlowerInfo(FlowerName,FlowerColor);
				// Counts the picked flower before ClearTuDi wipes FlowerName and FlowerColor.
				ClearTuDi();//清除地块
			}
		}

		/// <summary>
		/// 单个地块缓存数据
		/// </summary>
		private void GetSetCaiZhaiFlowerInfo(string flowerName,string flowerColor){
			// The key is name_color. The first pick of a pair, when the count is 0, also registers
			// a FlowerCaiZhaiInfo unless the flower is HeHua or ShuiXianHua. The count rises on
			// every pick, so a second pick only moves it from 1 to 2.
			string flowerTexName = flowerName + "_" + flowerColor;
			int count = PlayerPrefs.GetInt(flowerTexName);

			//荷花和水仙花不能被采摘
			if (flowerName != "HeHua" && flowerName != "ShuiXianHua" && count == 0)
			{
				FlowerCaiZhaiInfo flowerInfo = new FlowerCaiZhaiInfo();
				flowerInfo.SetFlowerInfo(flowerName,flowerColor);
				Flower.Instance.AddFlowerCaiZhaiPlayerPrefs(flowerInfo);
			}

			count++;
			PlayerPrefs.SetInt(flowerTexName,count);
		}

		IEnumerator JianDaoDisplay()
		{
			// The collider is off during the scissors animation. Afterwards the plot becomes
			// CaiZhai with the picked-flower model, which gets FlowerUpDown instead of
			// FlowerAnimation, and is saved.
			transform.GetComponent<BoxCollider>().enabled = false;
			GameObject jianDao = (GameObject)Instantiate(ResourceLoad.Instance.JianDao, transform.position, transform.rotation);
			jianDao.transform.parent = transform;
			jianDao.transform.localPosition = ResourceLoad.Instance.JianDao.transform.localPosition;
			jianDao.transform.localRotation = ResourceLoad.Instance.JianDao.transform.localRotation;
			jianDao.transform.localScale = ResourceLoad.Instance.JianDao.transform.localScale;
			Animator jianDaoAnimator = jianDao.GetComponent<Animator>();
			AnimatorStateInfo stateInfo = jianDaoAnimator.GetCurrentAnimatorStateInfo (0);
			SoundController.PlayYinXiao ("17点击裁剪", 0f, true);
			//测试埋点
			BabySystem.EventCount("种植-剪花");
			while(stateInfo.normalizedTime < 1.0f)
			{
				stateInfo = jianDaoAnimator.GetCurrentAnimatorStateInfo (0);
				yield return null;
			}
			Destroy (jianDao);
			transform.GetComponent<BoxCollider>().enabled = true;
			TudiState = TuDiStage.CaiZhai;
			InitHuaBaoOrHuaOrCaiZhai ();
			TuDiObj.transform.parent = Seeding.Instance.FlowerParent;
			TuDiObj.AddComponent ("FlowerUpDown");
			TuDiObj.GetComponent<FlowerUpDown>().targetTuDi = this.gameObject;
			SetTuDiPlayerPrefs ();
		}
		
		
		/// <summary>
		/// 停止地块的倒计时,因为采摘的时候都会通过采摘脚本本身就开启一个倒计时，然后在它执行完成后删除相应的地块，所以这里面手动关闭倒计时方法
		/// </summary>
		/// <param name="targetTuDi">Target tu di.</param>
		void HandleCaiZhaiEvent(GameObject targetTuDi)
		{
			if(targetTuDi == this.gameObject)
			{
				StopCoroutine("CaiZhaiWaitClearTuDi"); 
			}
		}
		
		/// <summary>
		/// 解锁下一块地块.显示新面板（撒子、解锁文字、+300）
		/// </summary>
		/// <param name="kuoJianBiaoZhi">Kuo jian biao zhi.</param>
		/// <param name="targetTuDi">Target tu di.</param>
		void HandleUnlockTuDiEvent(GameObject kuoJianBiaoZhi, GameObject targetTuDi)
		{
			if(targetTuDi == this.gameObject)
			{
				// The collider is turned back on by WaitSecondsDestroyObj once the unlock effect
				// is removed.
				gameObject.GetComponent<BoxCollider>().enabled = false;
				TudiState = TuDiStage.KongDi;//解锁后设置为空地
				int tudiMaterial = -1;
				Transform zacao = null;
				GameObject JieSuoEffect = null;
				// Plot IDs come from names of the form tudiNN. For example, tudi07 splits into an
				// empty string and "07" and parses to 7, and ++ then makes both currentTuDiID and
				// nextTuDiID 8, giving the next name tudi08. IDs from 10 upward are used without
				// padding.
				string[] strArray = System.Text.RegularExpressions.Regex.Split(gameObject.name, "tudi");
				int currentTuDiID = int.Parse(strArray[1]);
				int nextTuDiID = ++currentTuDiID;
				string nextTuDiGameObjectName = "tudi";

				//解锁滑花界面时需要的操作
				Destroy(fuXiangKuang);
				fuXiangKuang = null;
				RandomEvent = RandomEventType.None;

				if(nextTuDiID < 10)
				{
					nextTuDiGameObjectName = nextTuDiGameObjectName + "0" + nextTuDiID;
				}
				else
				{
					// Past plot 52 there is no next plot. This plot is finished at once,
					// UnlockAllTuDi is set to 1, and no PaZi sequence runs.
					if(nextTuDiID > 52)
					{
						zacao = transform.FindChild("zacao");
						Destroy(zacao.gameObject);
						Destroy(kuoJianBiaoZhi);
						tudiMaterial = Random.Range(3,6);
						transform.renderer.material = SeasonTextureChange.Instance.Materials[tudiMaterial];
						TudiState = TuDiStage.KongDi;
						SetTuDiPlayerPrefs();
						JieSuoEffect = (GameObject)Instantiate(ResourceLoad.Instance.ShengZhang, transform.position, transform.rotation);
						JieSuoEffect.transform.parent = transform;
						EnergySystem.Instance.I_InstantiateEnergyBall(this.gameObject, UserEventState.UnlockTuDiGet, 0);
						StartCoroutine(WaitSecondsDestroyObj(2.0f,JieSuoEffect));
						PlayerPrefs.SetInt("UnlockAllTuDi",1);
						return;
					}
					else
					{
						nextTuDiGameObjectName = nextTuDiGameObjectName + nextTuDiID;
					}
				}
				// The next plot is looked up by path under Static_obj/dibiao and set to Unlock,
				// and both plots are saved before the animation.
				GameObject nextTuDi = GameObject.Find("Static_obj/dibiao/"+nextTuDiGameObjectName);
				nextTuDi.GetComponent<TuDiStateRecode>().TudiState = TuDiStage.Unlock;
				SetTuDiPlayerPrefs();
				nextTuDi.GetComponent<TuDiStateRecode>().SetTuDiPlayerPrefs();
				StartCoroutine(WaitPaZiDisplay(kuoJianBiaoZhi,nextTuDi,zacao,tudiMaterial,JieSuoEffect,currentTuDiID,nextTuDiID));
 			}
		}

		/// <summary>
		/// Flies a light effect from the energy ball's end point to this plot, moves the expansion
		/// marker to the next plot and plays the PaZi animation. It then clears the weeds, picks
		/// soil material 3, 4 or 5 and fires milestone actions.
		/// </summary>
		IEnumerator WaitPaZiDisplay(GameObject kuoJianBiaoZhi,GameObject nextTuDi, Transform zacao, int tudiMaterial, GameObject JieSuoEffect,int currentTuDiID,int nextTuDiID)
		{	
			//永久解锁地块effect动画
			Vector3 LightMoveStartPointOnScreen = UICamera.mainCamera.WorldToScreenPoint(EnergySystem.Instance.EnergyBallEndPos.position);
			Vector3 LightMoveStartPointOnScene = EnergySystem.Instance.TransformToWorldPoint(LightMoveStartPointOnScreen);
			GameObject TuDiUnlockLightEffect = (GameObject)Instantiate(ResourceLoad.Instance.TuDiUnlockLightEffect, LightMoveStartPointOnScene, Quaternion.identity);
			TuDiUnlockLightEffect.transform.position = LightMoveStartPointOnScene;
			TuDiUnlockLightEffect.SetActive(true);
			float distance = Vector3.Distance(TuDiUnlockLightEffect.transform.position, transform.position);
			while (Mathf.Abs(distance) > 0.01f)
			{
				// MoveTowards moves the effect at most 0.6 units per frame, not per second.
				TuDiUnlockLightEffect.transform.position = Vector3.MoveTowards(TuDiUnlockLightEffect.transform.position, transform.position, 0.6f);
				distance = Vector3.Distance(TuDiUnlockLightEffect.transform.position, transform.position);
				yield return null;
			}
			Destroy(TuDiUnlockLightEffect);

			kuoJianBiaoZhi.transform.position = nextTuDi.transform.position;
			kuoJianBiaoZhi.transform.rotation = nextTuDi.transform.rotation;
			GameObject paZi = (GameObject)Instantiate(ResourceLoad.Instance.PaZi, transform.position, transform.rotation);
			paZi.transform.parent = transform;
			paZi.transform.localPosition = ResourceLoad.Instance.PaZi.transform.localPosition;
			paZi.transform.localRotation = ResourceLoad.Instance.PaZi.transform.localRotation;
			paZi.transform.localScale = ResourceLoad.Instance.PaZi.transform.localScale;
			Animator animator = paZi.GetComponent<Animator>();
			AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
			SoundController.PlayYinXiao ("13解锁地块", 0f, true);
			// Waits for normalizedTime 2, that is two passes of the Animator's current state.
			while(info.normalizedTime < 2)
			{
				info = animator.GetCurrentAnimatorStateInfo(0);
				yield return null;
			}
			Tutorial.Instance.TutorialQuadUI.SetActive(false);

			UIControl.Instance.ShowTapTip("UnLockTuDi",Vector3.zero,0);
			Destroy(paZi);
			zacao = transform.FindChild("zacao");
			Destroy(zacao.gameObject);
			tudiMaterial = Random.Range(3,6);
			transform.renderer.material = SeasonTextureChange.Instance.Materials[tudiMaterial];
			JieSuoEffect = (GameObject)Instantiate(ResourceLoad.Instance.ShengZhang, transform.position, transform.rotation);
			JieSuoEffect.transform.parent = transform;
			// currentTuDiID was already incremented, so this stores the ID of the plot just
			// unlocked; for tudi07 it stores 7.
			Persistence.unlockTuDiNum=currentTuDiID-1;
			PlayerPrefs.SetInt("UnLockTuDiNum",Persistence.unlockTuDiNum);
			Persistence.GetUnlockTuDiNum();
			EnergySystem.Instance.I_InstantiateEnergyBall(gameObject, UserEventState.UnlockTuDiGet, 0);
			Tutorial.Instance.SetUnlockTuDi(null);
			StartCoroutine(WaitSecondsDestroyObj(2.0f,JieSuoEffect));

			//解锁新地块后生成角色	
			if(nextTuDiID==6 )
			{
				// Milestones by next plot ID: 6, 8, 9, 18, 26, 35 and 43 each have their own
				// action. The last branch catches every other ID above 24; 26, 35 and 43 match
				// earlier branches, so they skip it.
				Tutorial.Instance.SeasonUIShow();
				BabySystem.EventCount("种植-季节切换-解锁");
			}
			else if (nextTuDiID == 8)
			{
				MissionState.Instance.ChangeState(MissionStates.DailyAndNPC);
				MiaoMiaoScriptController.Instance.gameObject.GetComponent<NavigationContoller>().StartRandomValue = -3;
				MiaoMiaoScriptController.Instance.gameObject.GetComponent<NavigationContoller>().EndRandomValue = 4;
				CharacterManagerController.Instance.DaBenXiong.SetActive(true);
			}
			else if (nextTuDiID == 9)
			{
				UIControl.Instance.CangKuUIChangeTexture();
                PlayerPrefs.SetInt("ReturnBtnChangZhu",1);
				UIControl.Instance.I_UITweenIn();
			}
			else if(nextTuDiID==18)
			{
				CharacterManagerController.Instance.CiWei.SetActive(true);
			}
			else if(nextTuDiID==26)
			{
				CharacterManagerController.Instance.QiQi.SetActive(true);
			}
			else if (nextTuDiID==35)
			{
				CharacterManagerController.Instance.HeMa.SetActive(true);
			}
			else if(nextTuDiID==43)
			{
				CharacterManagerController.Instance.ChangJingLu.SetActive(true);
			}
			else if (nextTuDiID>24)
			{
                MissionState.Instance.ChangeState(MissionStates.DailyAndNPC_2);

			}

		}
		
		/// <summary>
		/// Besides removing the object after the delay, this turns the plot's collider back on
		/// after the unlock turned it off.
		/// </summary>
		IEnumerator WaitSecondsDestroyObj(float delayTime,GameObject go)
		{
			yield return new WaitForSeconds(delayTime);
			gameObject.GetComponent<BoxCollider>().enabled = true;
			Destroy (go);
		}
	}
}
