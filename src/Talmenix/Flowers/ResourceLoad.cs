/*
 * Holds scene-assigned textures, materials and prefabs that other scripts take by field. For
 * example, Flower.Grow uses the sprout prefabs and WinterTexture.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	//场景中指定的资源
	public class ResourceLoad : Singleton<ResourceLoad>
	{
		/// <summary>
		/// These arrays are indexed per material of a model. Each array needs as many entries as
		/// the models that use it have materials, and the sprouts have two.
		/// </summary>
		public Texture[] WinterTexture;
		public Texture[] NotWinterTexture;
		public Material MeiHuaYinYing;
		public Material MeiHuaXueDi;
		public Texture WinterDieTexture;
		public Texture NotWinterDieTexture;

		public GameObject HuaZhongZi;
		public GameObject HuaZhongZi_ShuiChi;
		public GameObject ShuZhongZi;
		public GameObject HuaYa;
		public GameObject HuaYa_ShuiChi;
		public GameObject ShuYa;

		public GameObject HuaZhongZi_Die;
		public GameObject HuaZhongZi_Die_ShuiChi;
		public GameObject ShuZhongZi_Die;
		public GameObject FaYa_Die;
		public GameObject FaYa_Die_ShuiChi;
		public GameObject Flower_Die;
		public GameObject Flower_Die_ShuiChi;

		public GameObject ShiJianTiao;
		public Texture ShiJianTiaoHong;
		public Texture ShiJianTiaoZi;
		public Texture ShiJianTiaoLan;
		public Texture ShiJianTiaoLv;

		public GameObject ShengZhang;
		public GameObject ChanZi;
		public GameObject JianDao;
		public GameObject PaZi;
		public GameObject TuDiUnlockLightEffect;
	}
}
