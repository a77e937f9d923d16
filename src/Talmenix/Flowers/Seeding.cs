/*
 * Holds the seeding events and the parent transform for planted flowers.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	public class Seeding : Singleton<Seeding>
	{
		public System.Action<GameObject, string> RollEvent;
		public System.Action<GameObject> CaiZhaiEvent;
		public Transform FlowerParent;//所有花朵的父物体
	}
}
