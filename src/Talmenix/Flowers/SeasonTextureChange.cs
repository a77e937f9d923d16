/*
 * Holds the scene-assigned ground materials; FlowerScene gives six.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	public class SeasonTextureChange : Singleton<SeasonTextureChange>
	{
		public Material[] Materials;//地块材质，3到5是解锁后的地面
	}
}
