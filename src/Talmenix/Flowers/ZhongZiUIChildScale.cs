/*
 * Holds a pulsing-scale animation: Awake records the starting scale, and the StartScale coroutine,
 * once running, loops forever, easing the object down to half size and back with SmoothDamp.
 */
using System.Collections;
using UnityEngine;

namespace Talmenix.Flowers
{
    public class ZhongZiUIChildScale : MonoBehaviour
    {
        private Vector3 originalLocalScale;
        /// <summary>
        /// -1 means shrinking toward 0.5 and 1 means growing back; starting at -1 makes the first
        /// phase a shrink.
        /// </summary>
        private int largeOrSmall = -1;
        /// <summary>
        /// One velocity is shared by both phases, so speed carries over when direction changes.
        /// </summary>
        private Vector3 currentVelocity = Vector3.zero;

        private void Awake()
        {
            originalLocalScale = transform.localScale;
        }

        private IEnumerator StartScale()
        {
            var scaleTmp = transform.localScale;
            while (true)
            {
                //缩小
                if (largeOrSmall == -1)
                {
                    scaleTmp = Vector3.SmoothDamp(scaleTmp, new Vector3(0.5f, 0.5f, 0.5f), ref currentVelocity, 0.3f);
                    transform.localScale = scaleTmp;
                    // Only x is tested, within 0.01; both branches run in one pass, so the frame
                    // that ends the shrink also takes the first grow step.
                    if (Mathf.Abs(scaleTmp.x - 0.5f) < 0.01f)
                    {

                        transform.localScale = (new Vector3(0.5f, 0.5f, 0.5f));
                        largeOrSmall = 1;
                    }
                }
                //变大
                if (largeOrSmall == 1)
                {
                    scaleTmp = Vector3.SmoothDamp(scaleTmp, originalLocalScale, ref currentVelocity, 0.3f);
                    transform.localScale = scaleTmp;
                    if (Mathf.Abs(scaleTmp.x - originalLocalScale.x) < 0.01f)
                    {
                        transform.localScale = originalLocalScale;
                        largeOrSmall = -1; 
                    }
                }

                yield return null;
            }
        }
    }
}
