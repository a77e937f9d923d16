/*
 * Makes this character react to taps and cycle its idle animation. TapOption fires the
 * jiaohua_dianji trigger and a greeting sound when a tap selects this object and the pointer is
 * not over UI. OnAnimatorMove checks the base layer each animator step: after jiaohua_daiji has
 * played twice it sets the bools for jiaohua_suiji and re-enables the water effect, and after that
 * state plays once it sets them back.
 */
using UnityEngine;

namespace Talmenix.Flowers{
	public class QiQiController: MonoBehaviour {
		private Animator animator;
		private AnimatorStateInfo stateInfo;
		private TapRecognizer tapRec;
		public GameObject EffectsWater;
		// Use this for initialization
		void Start () {
            animator = GetComponent<Animator>();
			// This adds to a shared recogniser's event; OnDestroy takes it off again.
			tapRec =FingerGestures.Instance.GetComponent<TapRecognizer>();
			tapRec.OnGesture += TapOption;
		}

		void OnDestroy () {
			if (tapRec != null)
				tapRec.OnGesture -= TapOption;
		}
		
        //点击后，播放点击动画
		void TapOption(Gesture gesture){
			if(gesture.Selection!=null && gesture.Selection.gameObject == base.gameObject)
            {
                if (TalmenixController.IsPointerOverUIObject())
                    return;
                animator.SetTrigger("jiaohua_dianji");
                SoundController.PlayYinXiao("02点击奇奇打招呼", 0f, false);
			}
		}
        //播放完后播放随机动画
        void OnAnimatorMove()
        {
            stateInfo = animator.GetCurrentAnimatorStateInfo(0);
            // Nothing flips while layer 0 is in a transition, so a state still blending in or out
            // is left alone.
            if (stateInfo.IsName("jiaohua_daiji") && !animator.IsInTransition(0))
            {
                // normalizedTime counts whole loops, so 2.0 means the idle clip has played twice.
                if (stateInfo.normalizedTime >= 2.0f)
                {
                    animator.SetBool("jiaohua_daiji1", false);
                    animator.SetBool("jiaohua_suiji", true);
                    EffectsWater.SetActive(false);
                    EffectsWater.SetActive(true);
                }
            }
            //随机动画播放一次后，再播放待机动画
            if (stateInfo.IsName("jiaohua_suiji") && !animator.IsInTransition(0))
            {
                if (stateInfo.normalizedTime >= 1.0f)
                {
                    animator.SetBool("jiaohua_suiji", false);
                    animator.SetBool("jiaohua_daiji1", true);
                }
            }
        }
	}

}
