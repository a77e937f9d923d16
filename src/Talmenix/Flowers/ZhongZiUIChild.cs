/*
 * Runs one seed in the seed bar. Its slot comes from PlayerPrefs keyed by the object's name, with
 * the current Order as the default. A click moves the inherited select image onto the seed, sets
 * the shared IsSelectZhongZiUI flag and starts its ZhongZiUIChildScale scaling.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	//每个种子上的脚本
	public class ZhongZiUIChild : ZhongZiUI
	{
		public int Order;//种子的位置，0表示隐藏
		public ZhongZiUIType zhongZiType = ZhongZiUIType.Hidden;
		public static bool IsSelectZhongZiUI;

		private void Awake()
		{
			Order = PlayerPrefs.GetInt(name, Order);
		}

		private void Start()
		{
			UIEventListener.Get(gameObject).onClick = ZhongZiUIClick;
		}

		private void ZhongZiUIClick(GameObject go)
		{
			SelectZhongZiUI();
		}

		//选中种子：显示选花图片，种子开始缩放
		public override void SelectZhongZiUI()
		{
			selectZhongZiUI.position = transform.position;
			selectZhongZiUI.gameObject.SetActive(true);
			IsSelectZhongZiUI = true;
			GetComponent<ZhongZiUIChildScale>().StartCoroutine("StartScale");
		}
	}
}
