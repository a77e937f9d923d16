/*
 * Holds the gesture object and ChanChuEvent for other scripts to use.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	public class InputController : Singleton<InputController>
	{
		public System.Action<GameObject> ChanChuEvent;
		public GameObject FingerGesture;//手势物体
	}
}
