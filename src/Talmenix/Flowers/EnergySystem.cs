/*
 * Singleton that holds the unlock delegate and marker object, and turns a user event into an
 * EnergyBall copy over the target object that lasts one second, plus an Energy total saved in
 * PlayerPrefs.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	public class EnergySystem : Singleton<EnergySystem>
	{
		public System.Action<GameObject, GameObject> UnlockTuDiEvent;
		public GameObject KuoJianBiaoZhi;//扩建标志
		public Transform EnergyBallEndPos;//能量球飞到的位置
		public GameObject EnergyBall;//能量球

		//屏幕坐标转为场景坐标
		public Vector3 TransformToWorldPoint(Vector3 screenPoint)
		{
			return Camera.main.ScreenToWorldPoint(screenPoint);
		}

		/// <summary>
		/// 在地块上显示能量球，并把获得的能量存档
		/// </summary>
		public void I_InstantiateEnergyBall(GameObject targetTuDi, UserEventState state, int n)
		{
			GameObject ball = (GameObject)Instantiate(EnergyBall, targetTuDi.transform.position, Quaternion.identity);
			Destroy(ball, 1f);
			int energy = 0;
			// Only UnlockTuDiGet earns 300; any other state adds 0, yet the ball still shows and
			// the total is still rewritten.
			switch (state)
			{
			case UserEventState.UnlockTuDiGet:
				energy = 300;
				break;
			}
			PlayerPrefs.SetInt("Energy", PlayerPrefs.GetInt("Energy") + energy);
		}
	}
}
