/*
 * Reads the saved count of unlocked plots, 0 when nothing is saved, and caches it in a static.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	public class Persistence
	{
		public static int unlockTuDiNum;//已解锁的地块数

		//读取存档中的已解锁地块数
		public static int GetUnlockTuDiNum()
		{
			unlockTuDiNum = PlayerPrefs.GetInt("UnLockTuDiNum");
			return unlockTuDiNum;
		}
	}
}
