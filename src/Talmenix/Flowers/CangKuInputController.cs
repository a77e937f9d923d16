/*
 * Relays taps from the gesture object's TapRecognizer to TapFlowerEvent with the tapped object. A
 * tap that hits nothing, or that arrives with no subscriber, is dropped.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	public class CangKuInputController : Singleton<CangKuInputController>
	{
		public System.Action<GameObject> TapFlowerEvent;
		public GameObject FingerGesture;//手势物体

		void Start()
		{
			FingerGesture.GetComponent<TapRecognizer>().OnGesture += TapFlower;
		}

		//点击仓库里的花
		void TapFlower(Gesture gesture)
		{
			if (gesture.Selection != null && TapFlowerEvent != null)
			{
				TapFlowerEvent(gesture.Selection);
			}
		}
	}
}
