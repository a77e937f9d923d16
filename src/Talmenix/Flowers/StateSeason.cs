/*
 * Keeps one lazily created season state holder that records the current and previous state and
 * notifies a callback after each change.
 */
using UnityEngine;
namespace Talmenix.Flowers{
    public class StateSeason  {
        private static StateSeason instance;

        public static StateSeason Instance {
            get{
                if(instance == null){
                    instance = new StateSeason();
                }
                return instance;
            }
        }

        private SeasonState currentState;
        public SeasonState CurrentState {
            get{
                return currentState;
            }
            set{
                currentState = value;
            }
        }

        private SeasonState previousState;
        public SeasonState PreviousState {
            get{
                return previousState;
            }
            set{
                previousState = value;
            }
        }

        /// <summary>
        /// Setting CurrentState directly bypasses this callback and leaves PreviousState untouched;
        /// only ChangeState fires it.
        /// </summary>
        public System.Action ChangeDelegate;

        public void ChangeState(SeasonState state){
            // Saved before overwriting so the callback can compare old and new; repeating the same
            // state still shifts it and notifies.
            PreviousState = CurrentState;
            CurrentState = state;
            if(ChangeDelegate!= null){
                ChangeDelegate();
            }
        }
    }
}
