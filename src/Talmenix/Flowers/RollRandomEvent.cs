/*
 * Chooses a growth need and builds its need box over a plot.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	public class RollRandomEvent : Singleton<RollRandomEvent>
	{
		public System.Action<GameObject, string> RollEvent;
		public System.Action<GameObject, UserEventState, int> Event_FlowerRandomEvent;

		/// <summary>
		/// 随机生长需求：水或阳光
		/// </summary>
		public RandomEventType RollFlowerGrowEvent()
		{
			// With ints, Random.Range excludes the upper bound. This gives 0 or 1, an even split
			// between Shui and YangGuang.
			if (Random.Range(0, 2) == 0)
			{
				return RandomEventType.Shui;
			}
			return RandomEventType.YangGuang;
		}

		/// <summary>
		/// 在地块上生成该类型的需求框
		/// </summary>
		public GameObject InitRandomEvent(RandomEventType type, GameObject targetTuDi)
		{
			// The path is the enum name under FuXiangKuang, such as FuXiangKuang/Shui. The box is
			// placed at the plot and parented to it.
			GameObject fuXiangKuang = (GameObject)Instantiate(Resources.Load("FuXiangKuang/" + type.ToString()), targetTuDi.transform.position, targetTuDi.transform.rotation);
			fuXiangKuang.transform.parent = targetTuDi.transform;
			return fuXiangKuang;
		}
	}
}
