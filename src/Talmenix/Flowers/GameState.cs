/*
 * Keeps a lazily created, process-wide game mode that starts at Freedom, the enum's default.
 */
namespace Talmenix.Flowers
{
	public class GameState
	{
		private static GameState instance;

		public static GameState Instance {
			get {
				if (instance == null) {
					instance = new GameState ();
				}
				return instance;
			}
		}

		private Game_States currentState;
		public Game_States CurrentState {
			get {
				return currentState;
			}
			set {
				currentState = value;
			}
		}
	}
}
