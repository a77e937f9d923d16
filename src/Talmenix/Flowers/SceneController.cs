/*
 * Holds the camera move state, which is static and shared by every instance, and a per-instance
 * map view.
 */
namespace Talmenix.Flowers
{
	//挂在场景根物体上，解锁第一块地时旋转整个场景
	public class SceneController : Singleton<SceneController>
	{
		public enum CameraMoveState
		{
			ArriveOriPos,
			ResetArriveOriPos,
			Moving
		}

		public enum MapState
		{
			DiBiao,
			Seed
		}

		public static CameraMoveState MoveState;
		public MapState CamSte;
	}
}
