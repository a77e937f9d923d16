/*
 * Holds the saved state of one plot: its stage, flower data, pending need and the stage it held
 * before dying. The enum fields default to Null and None.
 */
using System.Collections.Generic;

namespace Talmenix.Flowers
{
	/// <summary>
	/// 地块存档数据（json）
	/// </summary>
	public class TuDiInfo
	{
		public TuDiStage TudiState;
		public string FlowerName;
		public string FlowerColor;
		public List<string> FlowerGrowSeason;
		public string FlowerType;
		public string NextUnLockColor;
		public RandomEventType RandomEvent;
		public TuDiStage TudiStateBeforeDie;
		public string DieType;
	}
}
