/*
 * Holds plain data for one flower kind. Its fields match those TuDiInfo saves for a plot, without
 * the stage and need fields.
 */
using System.Collections.Generic;

namespace Talmenix.Flowers
{
	/// <summary>
	/// 花朵信息
	/// </summary>
	public class FlowerInfo
	{
		public string FlowerName;
		public string FlowerColor;
		public List<string> FlowerGrowSeason;
		public string FlowerType;
		public string NextUnLockColor;
		public string DieType;
	}
}
