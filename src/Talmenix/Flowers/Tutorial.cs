/*
 * Positions and shows the tutorial tips. Each show method moves a scene-assigned tip to a plot or
 * point in world space and activates it, and nothing here hides them again. SetUnlockTuDi only
 * records the plot being unlocked.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	public class Tutorial : Singleton<Tutorial>
	{
		public System.Action<GameObject> UnlockTuDiEvent;
		public System.Action<GameObject> DestroyTuDiFuXiangKuang;
		public GameObject TutorialQuadUI;
		public GameObject UnlockTuDiTip;//解锁地块提示
		public GameObject TapTip;//点击需求框提示
		public GameObject GrowFlowerTip;//花朵开放提示
		public GameObject SeasonUI;//季节界面
		GameObject unlockTuDi;//正在解锁的地块

		public void SetUnlockTuDi(GameObject tudi)
		{
			unlockTuDi = tudi;
		}

		public void ShowUnlockTuDiTip(GameObject tudi)
		{
			UnlockTuDiTip.transform.position = tudi.transform.position;
			UnlockTuDiTip.SetActive(true);
		}

		public void TapFuXiangKuangTip(TuDiStage stage, Vector3 pos)
		{
			TapTip.transform.position = pos;
			TapTip.SetActive(true);
		}

		public void GrowFlowerTapTip()
		{
			GrowFlowerTip.SetActive(true);
		}

		public void SeasonUIShow()
		{
			SeasonUI.SetActive(true);
		}
	}
}
