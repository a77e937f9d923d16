/*
 * Runs the game UI. It relays StateSeason changes to SeasonChangeEvent, shows or hides GameUI,
 * places tips found by child name under TapTips and swaps the warehouse button sprite. It
 * subscribes in Awake and unsubscribes in OnDestroy, so no handler is left on StateSeason after
 * the scene's manager is destroyed.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	public class UIControl : Singleton<UIControl>
	{
		public System.Action<SeasonState> SeasonChangeEvent;
		public System.Action<GameObject> JianDaoEvent;
		public System.Action<GameObject> ChuCaoJiEvent;
		public System.Action<GameObject> CaiZhaiEndEvent;

		public GameObject UnlockTuDiTip;//解锁地块提示
		public Transform UnlockTipPosRight;//解锁提示在右边的位置
		public GameObject GameUI;//游戏界面
		public Transform TapTips;//点击提示，按名字查找
		public UISprite CangKuButton;//仓库按钮
		public string[] CangKuSprites;//仓库按钮的两张图片

		void Awake()
		{
			StateSeason.Instance.ChangeDelegate += HandleSeasonChange;
		}

		void OnDestroy()
		{
			StateSeason.Instance.ChangeDelegate -= HandleSeasonChange;
		}

		//季节改变时通知所有地块
		void HandleSeasonChange()
		{
			if (SeasonChangeEvent != null)
			{
				SeasonChangeEvent(StateSeason.Instance.CurrentState);
			}
		}

		//隐藏游戏界面
		public void I_UITweenOut()
		{
			GameUI.SetActive(false);
		}

		//显示游戏界面
		public void I_UITweenIn()
		{
			GameUI.SetActive(true);
		}

		//在pos显示名字为tipName的提示
		public void ShowTapTip(string tipName, Vector3 pos, int type)
		{
			// tipName must name a direct child of TapTips, such as UnLockTuDi in FlowerScene. pos
			// is local to TapTips.
			Transform tip = TapTips.FindChild(tipName);
			tip.localPosition = pos;
			tip.gameObject.SetActive(true);
		}

		//仓库按钮换成第二张图片
		public void CangKuUIChangeTexture()
		{
			CangKuButton.spriteName = CangKuSprites[1];
		}
	}
}
