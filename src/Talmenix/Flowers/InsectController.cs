/*
 * Swaps the Face object's material texture for a random entry of FaceTexture every five seconds
 * from Update, and also whenever a tap selects the object named Bone141, which also plays a click
 * sound. Start subscribes TapOption to the shared TapRecognizer and OnDestroy removes it.
 * RandomValue keeps drawn indices in randomVal so none repeats until the whole range has been
 * used.
 */
using UnityEngine;
using System.Collections;

namespace Talmenix.Flowers
{	
	public class InsectController: MonoBehaviour {
		private TapRecognizer tapRec;
		public UIAtlas WelcomeUI;
		public GameObject Face;
        private Hashtable randomVal;
        private float delayTime = 0;
        
		public Texture[] FaceTexture;
        
		void Start () {
			tapRec =FingerGestures.Instance.GetComponent<TapRecognizer>();
			tapRec.OnGesture += TapOption;
            randomVal = new Hashtable();
        }

		void OnDestroy () {
			if (tapRec != null)
				tapRec.OnGesture -= TapOption;
		}
		
		// Update is called once per frame
		void Update () {
            delayTime += Time.deltaTime;
            if(delayTime>=5.0f)
            {
                delayTime = 0;
                ChangeTexture();
            }
		}
        //被点击之后
		void TapOption(Gesture gesture){
                if(gesture.Selection!=null && gesture.Selection.name == "Bone141")
                {
		            SoundController.PlayYinXiao("01通用点击", 0f, true);
                    ChangeTexture();
                }
		}
		public void ChangeTexture(){
			// FaceTexture needs at least six entries, since indices 0 to 5 can be drawn.
			Face.renderer.material.mainTexture = FaceTexture[RandomValue(0, 6, randomVal)];
		}
        //在一定范围内产生不重复的随机数，当输出产生的不重复的值大于输入的最大值后，地址中清空之前输出的随机值
        public int RandomValue(int minInt, int maxInt, Hashtable ht)
        {

            int value = 0;
            // With 0 and 6 as ChangeTexture passes them, the seventh call finds six stored values
            // and clears the table, starting a new round.
            if (ht.Count >= maxInt)
            {
                ht.Clear();
            }
            while (true)
            {
                value = Random.Range(minInt, maxInt);

                if (!ht.ContainsValue(value))
                {
                    ht.Add(value, value);
                    break;
                }
            }
            return value;
        }
	}
}
