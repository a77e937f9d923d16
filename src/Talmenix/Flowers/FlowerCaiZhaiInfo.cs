/*
 * Holds the record for one picked flower, its name and colour, as an item of the JSON list that
 * Flower.AddFlowerCaiZhaiPlayerPrefs keeps.
 */
namespace Talmenix.Flowers
{
	/// <summary>
	/// 采摘的花朵信息
	/// </summary>
	public class FlowerCaiZhaiInfo
	{
		public string FlowerName;
		public string FlowerColor;

		public void SetFlowerInfo(string flowerName, string flowerColor)
		{
			FlowerName = flowerName;
			FlowerColor = flowerColor;
		}
	}
}
