/*
 * Keeps one lazily created instance that records the current and previous BenXiong state and runs
 * a single callback on each change.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	public class BearState
	{
		private static BearState instance;
		private BenXiongState currentState;
		private BenXiongState previousState;

		public System.Action SwitchState;

		public BearState ()
		{

		}

		public static BearState Instance {
			get{ 
				if (instance == null) {
					instance = new BearState ();
				}

				return instance;
			}
		}

		public BenXiongState CurrentState {
			get {
				return currentState;
			}

			set {
				currentState = value;
			}
		}

		public BenXiongState PreviousState {
			get {
				return previousState;
			}

			set {
				previousState = value;
			}
		}

		public void ChangeState (BenXiongState state)
		{
			// Previous is copied before current is overwritten, so ChangeState(A) then
			// ChangeState(B) leaves PreviousState A and CurrentState B, and the callback sees
			// both.
			this.PreviousState = this.CurrentState;
			this.CurrentState = state;
			if (SwitchState != null) {
				SwitchState ();
			}
		}
	}
}
