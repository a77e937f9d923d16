/*
 * Bobs the object up to 0.05 units above and below its starting local position. The sine of twice
 * the time gives one cycle about every 3.14 seconds.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	public class FlowerUpDown : MonoBehaviour
	{
		public GameObject targetTuDi;
		private Vector3 startPos;

		void Start()
		{
			startPos = transform.localPosition;
		}

		//采摘的花上下浮动
		void Update()
		{
			transform.localPosition = startPos + new Vector3(0, 0.05f * Mathf.Sin(Time.time * 2), 0);
		}
	}
}
