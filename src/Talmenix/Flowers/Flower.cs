/*
 * Advances a plot's plant by one stage and saves picked flowers. Grow takes the next stage from
 * the plot's TuDiStateRecode and builds the model from a ResourceLoad prefab for a sprout, or from
 * Resources paths for other stages. It hands the model to the plot while hidden, and a coroutine
 * shows it 1.5 seconds later. AddFlowerCaiZhaiPlayerPrefs reads, extends and rewrites a JSON list
 * in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace Talmenix.Flowers
{
	public class Flower : Singleton<Flower>
	{
		/// <summary>
		/// 生长：地块上的植物进入下一阶段（种子→发芽→花苞→开花），新模型在生长特效结束后出现
		/// </summary>
		public void Grow(Vector3 position, Quaternion rotation, GameObject targetTuDi, Transform parent)
		{
			TuDiStateRecode tudi = targetTuDi.GetComponent<TuDiStateRecode>();
			// Any stage other than ZhongZi or FaYa leads to KaiHua. ZhongZi goes to FaYa, FaYa
			// goes to HuaBao, and HuaBao opens to KaiHua.
			TuDiStage nextStage = TuDiStage.KaiHua;
			if (tudi.TudiState == TuDiStage.ZhongZi)
			{
				nextStage = TuDiStage.FaYa;
			}
			else if (tudi.TudiState == TuDiStage.FaYa)
			{
				nextStage = TuDiStage.HuaBao;
			}

			GameObject flowerObj;
			if (nextStage == TuDiStage.FaYa)
			{
				flowerObj = (GameObject)Instantiate(YaObj(tudi), position, rotation);
				if (StateSeason.Instance.CurrentState == SeasonState.Winter)
				{
					// One winter texture is set per material, by index. The sprout prefabs have
					// two materials, and WinterTexture has two entries.
					Material[] mats = flowerObj.renderer.materials;
					for (int i = 0; i < mats.Length; i++)
					{
						mats[i].mainTexture = ResourceLoad.Instance.WinterTexture[i];
					}
				}
			}
			else
			{
				string flowerName = tudi.FlowerName;
				// For example, a HeHua plot going to HuaBao loads
				// "Dynamic_Flower/HuaBao/HeHua/HeHua".
				flowerObj = (GameObject)Instantiate(Resources.Load("Dynamic_Flower/" + nextStage.ToString() + "/" + flowerName + "/" + flowerName), position, rotation);
				Texture tex = (Texture)Resources.Load("Dynamic_Flower/Materials/" + flowerName + "/" + flowerName + "_" + tudi.FlowerColor);
				foreach (Material mat in flowerObj.transform.FindChild(flowerName).renderer.materials)
				{
					// Only the material named after the flower takes the colour texture; the
					// others keep theirs.
					if (mat.name == flowerName + " (Instance)")
					{
						mat.mainTexture = tex;
						break;
					}
				}
				flowerObj.AddComponent<FlowerAnimation>().targetTuDi = targetTuDi;
			}

			flowerObj.transform.parent = parent;
			//生长特效结束前隐藏
			flowerObj.SetActive(false);
			tudi.ChangeTuDiState(nextStage, flowerObj);
			StartCoroutine(ShowFlower(flowerObj));
		}

		//发芽模型：水池花、花、树
		GameObject YaObj(TuDiStateRecode tudi)
		{
			if (tudi.FlowerType != "Flower")
			{
				return ResourceLoad.Instance.ShuYa;
			}
			if (tudi.FlowerName == "HeHua" || tudi.FlowerName == "ShuiXianHua")
			{
				return ResourceLoad.Instance.HuaYa_ShuiChi;
			}
			return ResourceLoad.Instance.HuaYa;
		}

		IEnumerator ShowFlower(GameObject flowerObj)
		{
			yield return new WaitForSeconds(1.5f);
			// Unity's null test is true for a destroyed object, so the show is skipped if the
			// model went away during the wait.
			if (flowerObj != null)
			{
				flowerObj.SetActive(true);
			}
		}

		/// <summary>
		/// 把采摘的花加入已采摘花朵列表（存档）
		/// </summary>
		public void AddFlowerCaiZhaiPlayerPrefs(FlowerCaiZhaiInfo info)
		{
			string caiZhaiStr = PlayerPrefs.GetString("FlowerCaiZhai");
			List<FlowerCaiZhaiInfo> infos = new List<FlowerCaiZhaiInfo>();
			// A missing key gives an empty string, so the list then starts empty.
			if (caiZhaiStr != string.Empty)
			{
				infos = JsonMapper.ToObject<List<FlowerCaiZhaiInfo>>(caiZhaiStr);
			}
			infos.Add(info);
			PlayerPrefs.SetString("FlowerCaiZhai", JsonMapper.ToJson(infos));
		}
	}
}
