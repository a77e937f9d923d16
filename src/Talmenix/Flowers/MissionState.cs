/*
 * Keeps a lazily created mission stage that starts at DailyAndNPC, the default. Only ChangeState
 * can set it.
 */
namespace Talmenix.Flowers
{
	public class MissionState
	{
		private static MissionState instance;

		public static MissionState Instance {
			get {
				if (instance == null) {
					instance = new MissionState ();
				}
				return instance;
			}
		}

		private MissionStates currentState;
		public MissionStates CurrentState {
			get {
				return currentState;
			}
		}

		public void ChangeState (MissionStates state)
		{
			currentState = state;
		}
	}
}
