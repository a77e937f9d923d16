/*
 * Spins the object once around its local Y axis at 360 degrees per second, when DisplayAnimation
 * starts it.
 */
using UnityEngine;
using System.Collections;

namespace Talmenix.Flowers
{
	public class FlowerAnimation : MonoBehaviour
	{
		public GameObject targetTuDi;

		//花朵原地旋转一圈
		public void DisplayAnimation()
		{
			StartCoroutine(RotateOnce());
		}

		IEnumerator RotateOnce()
		{
			Vector3 angle = transform.localEulerAngles;
			float turned = 0;
			while (turned < 360)
			{
				turned += 360 * Time.deltaTime;
				// Clamping makes the last frame land on exactly 360 degrees instead of
				// overshooting.
				if (turned > 360)
				{
					turned = 360;
				}
				transform.localEulerAngles = new Vector3(angle.x, angle.y + turned, angle.z);
				yield return null;
			}
		}
	}
}
