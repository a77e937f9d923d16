/*
 * Runs the welcome screen's start button. Awake opens the Play页 tracking event and starts the
 * theme music; Start routes NGUI clicks to WelcomeButtonClick and starts a coroutine that keeps
 * the button pulsing between 0.8 and 1.5 scale. A click plays a sound, disables the button's
 * collider, and half a second later closes the event and loads the flower scene through the
 * loading scene.
 */
using UnityEngine;
using System.Collections;
using Talmenix.Interfaces;
namespace Talmenix.Flowers
{	
	public class WelcomeButton: MonoBehaviour {
		
		#region 进入界面点击
		public enum ScalState
		{
			Small, 
			Big
		}
		private ScalState scaleState = ScalState.Big;
		
		void Awake(){
            BabySystem.EventBegin("Play页");
			SoundController.PlayBackGroundMusic("宝宝爱种花_主题曲", true);
		}
		// Use this for initialization
		void Start () {
			UIEventListener.Get(this.gameObject).onClick = WelcomeButtonClick;
			StartCoroutine(ScaleTo());
		}
        //循环放大缩小效果
		IEnumerator ScaleTo(){
			Vector3 smallVec3 = new Vector3(0.8f, 0.8f, 0.8f);
			Vector3 bigVec3 = new Vector3(1.5f,1.5f,1.5f);
			while (true) {
				switch (scaleState) {
				    case ScalState.Big:
                        transform.localScale = Vector3.Lerp(transform.localScale, bigVec3, Time.deltaTime * 3f);
					    // Lerp only approaches its target, so the test compares scales rounded to
					    // one decimal; 1.46 already prints as 1.5 and flips the state.
					    if (transform.localScale.ToString("f1") == bigVec3.ToString("f1")) {
						    scaleState = ScalState.Small;
					    }
					    break;
				    case ScalState.Small:
						    transform.localScale = Vector3.Lerp(transform.localScale, smallVec3, Time.deltaTime * 3f);
						    if (transform.localScale.ToString("f1") == smallVec3.ToString("f1")) {
							    scaleState = ScalState.Big;
						    }
						    break;
				}
				yield return null;
			}
		}
		
        //点击后跳转至种花场景
		private void WelcomeButtonClick(GameObject obj)
		{
		    SoundController.PlayYinXiao("00点击开始", 0f, false);
            transform.GetComponent<BoxCollider>().enabled = false;
            Invoke("LoadFlowerScene",0.5f);
		}
		
		private void LoadFlowerScene()
		{
            BabySystem.EventEnd("Play页");
            SceneManager.Instance.LoadLoadingScene(SceneName.FlowerScene);
		}
		#endregion
	}
}
