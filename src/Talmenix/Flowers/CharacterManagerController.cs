/*
 * Holds scene-assigned references to five character objects and has no behaviour of its own.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	//场景中的角色，解锁地块后出现
	public class CharacterManagerController : Singleton<CharacterManagerController>
	{
		public GameObject DaBenXiong;
		public GameObject CiWei;
		public GameObject QiQi;
		public GameObject HeMa;
		public GameObject ChangJingLu;
	}
}
