/*
 * Lays out the seed panel and publishes its parts through static fields shared by every instance
 * and subclass. Awake finds the fixed anchors (hide spot, center spot and its lock, current
 * flower, unlock effect, the seven pos slots, the select panel) and the seven colored seed
 * children, then rebuilds the color-name lookup and the burst-color table. Start then moves each
 * seed with a nonzero Order onto its slot. Each Awake overwrites the statics, so they reflect the
 * most recently woken panel, and the static CloseSelectUI needs an Awake to have run first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.Flowers
{
    public class ZhongZiUI : MonoBehaviour
    {

        #region 种子
        protected Transform hongSeZhongZiUI;
        protected Transform huangSeZhongZiUI;
        protected Transform fenSeZhongZiUI;
        protected Transform baiSeZhongZiUI;
        protected Transform lanSeZhongZiUI;
        protected Transform meiHongSeZhongZiUI;
        protected Transform ziSeZhongZiUI;
        #endregion

        /// <summary>
        /// Seeds placed on slots by Start, in ascending Order; each Awake makes a fresh list.
        /// </summary>
        protected static List<Transform> showZhongZiUIs;
        public static List<Transform> ShowZhongZiUIs
        {
            get { return ZhongZiUI.showZhongZiUIs; }
        }

        /// <summary>
        /// All seven seed transforms; Start copies shown ones into showZhongZiUIs but does not
        /// remove them here.
        /// </summary>
        protected static List<Transform> hiddenZhongZiUIs; //隐藏区域

        //种子爆炸，播放色子
        protected static Transform zhongZiBoom;
        /// <summary>
        /// Keyed by seed child name, such as HongSeZhongZiUI, unlike zhongZiUIs.
        /// </summary>
        protected static Dictionary<string, BoomColor> boomColor = new Dictionary<string, BoomColor>();
        protected static Transform zhongZiBoomChild;

        //玻璃罩破裂
        protected static GameObject boLiGuanPengZhuang;

        //颜色解锁
        protected static Transform yanSeJieSuo;

        //菇菇宝盒
        protected static Transform baoKaiTeXiao;

        protected static Vector3 hidePos;  //用于记录"隐藏区域"的位置
        protected static Vector3 centerPos;   //用于记录"中间区域"的位置
        protected static Transform centerLock;   //用于记录"中间区域"的锁
        protected static Transform selectZhongZiUI;     //用于记录 "选花" 图片的位置

        /// <summary>
        /// Keyed by the color name alone, such as HongSe, without the ZhongZiUI suffix.
        /// </summary>
        protected static Dictionary<string, Transform> zhongZiUIs = new Dictionary<string, Transform>();
        public static Dictionary<string, Transform> ZhongZiUIs
        {
            get { return ZhongZiUI.zhongZiUIs; }
        }

        private static Transform currentFlower; //当前花的位置
        protected static Transform ZhongZiUIPivot;

        //解锁提示
        protected static Transform unLockEffect;

        protected static int flowerUnlockCount = 2;
        public static int FlowerUnlockCount
        {
            get { return ZhongZiUI.flowerUnlockCount; }
            set { ZhongZiUI.flowerUnlockCount = value; }
        }
        protected static int flowerColorUnLockCount = 2;
        public static int FlowerColorUnLockCount
        {
            get { return ZhongZiUI.flowerColorUnLockCount; }
            set { ZhongZiUI.flowerColorUnLockCount = value; }
        }

        protected static Transform[] zhongZiPoss = new Transform[7];    //用于记录7个种子区域位置
        protected static List<Transform> unlockingColorList = new List<Transform>();    //记录正在解锁的颜色，避免重复解锁

        protected static float unlockStartTime;    //解锁颜色的起始时间，用于删除未解锁的颜色

        /// <summary>
        /// FindZhongZiUI must run before the list and lookup below are built, or they would hold
        /// unset fields.
        /// </summary>
        private void Awake()
        {
            FindFixPos();
            FindZhongZiUI();

            yanSeJieSuo = transform.Find("yansejiesuo");
            baoKaiTeXiao = transform.Find("baokai");

            showZhongZiUIs = new List<Transform>();

            //隐藏区域有7种颜色的种子图片
            hiddenZhongZiUIs = new List<Transform> { fenSeZhongZiUI, huangSeZhongZiUI, hongSeZhongZiUI, baiSeZhongZiUI, lanSeZhongZiUI, meiHongSeZhongZiUI, ziSeZhongZiUI };

            // Both builders clear their dictionary first, so a second Awake does not hit
            // Dictionary.Add's duplicate-key exception.
            AddColorToZhongZiUIDic();
            AddBoomColorDic();
        }

        private void Start()
        {
            LoadHiddenZhongZiUI();
        }

        //找到"中间区域"和 "隐藏区域" 的位置和"选花"的位置
        private void FindFixPos()
        {
            ZhongZiUIPivot = transform;

            // hidePos is local to this panel, while centerPos below is a world position found
            // under the root; using them together needs a conversion.
            hidePos = transform.FindChild("HidePos").localPosition;
            centerPos = transform.root.FindChild("CenterPos").position;
            centerLock = transform.root.FindChild("CenterPos").FindChild("lock");
            currentFlower = transform.parent.Find("CurrentFlower");
            unLockEffect = transform.root.FindChild("CenterPos/Flower_unlock 1");
            
            //根据名字找到 pos
            for (int i = 0; i < 7; ++i)
            {
                // Slots are named pos1 to pos7 and stored at indices 0 to 6, so a seed with Order
                // n uses index n - 1.
                string posName = "pos" + (i + 1).ToString();
                zhongZiPoss[i] = transform.FindChild(posName);
            }

            selectZhongZiUI = transform.FindChild("SelectZhongZiUI");
        }

        //开始游戏时，按顺序显示已解锁的种子
        private void LoadHiddenZhongZiUI()
        {
            // Order 0 marks a seed that stays hidden; Orders 1 to 7 pick a slot, and larger values
            // would index past zhongZiPoss. For Orders 0,3,1,0,0,0,2 the sorted list is
            // 0,0,0,0,1,2,3, so the seeds with Orders 1, 2 and 3 go to pos1, pos2 and pos3 and
            // enter showZhongZiUIs in that order.
            List<int> zhongZiOrders = new List<int>();
            for (int i = 0; i < hiddenZhongZiUIs.Count; i++)
            {
                zhongZiOrders.Add(hiddenZhongZiUIs[i].GetComponent<ZhongZiUIChild>().Order);
            }
            zhongZiOrders.Sort();

            for (int i = 0; i < zhongZiOrders.Count; i++)
            {
                if (zhongZiOrders[i] == 0)
                {
                    continue;
                }
                else
                {
                    //-1是为了找到相对应的位置的transform
                    for (int j = 0; j < hiddenZhongZiUIs.Count; j++)
                    {
                        // The first seed whose Order matches takes the slot; the break stops the
                        // search there.
                        if (hiddenZhongZiUIs[j].GetComponent<ZhongZiUIChild>().Order == zhongZiOrders[i])
                        {
                            showZhongZiUIs.Add(hiddenZhongZiUIs[j]);
                            hiddenZhongZiUIs[j].GetComponent<ZhongZiUIChild>().zhongZiType = ZhongZiUIType.Show;
                            hiddenZhongZiUIs[j].localPosition = zhongZiPoss[zhongZiOrders[i] - 1].localPosition;
                            hiddenZhongZiUIs[j].localRotation = zhongZiPoss[zhongZiOrders[i] - 1].localRotation;
                            hiddenZhongZiUIs[j].localScale = zhongZiPoss[zhongZiOrders[i] - 1].localScale;
                            zhongZiPoss[zhongZiOrders[i] - 1].gameObject.SetActive(false);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps color names to the seed transforms found by FindZhongZiUI.
        /// </summary>
        private void AddColorToZhongZiUIDic()
        {
            //清空字典
            zhongZiUIs.Clear();
            zhongZiUIs.Add("HongSe", hongSeZhongZiUI);
            zhongZiUIs.Add("HuangSe", huangSeZhongZiUI);
            zhongZiUIs.Add("FenSe", fenSeZhongZiUI);
            zhongZiUIs.Add("BaiSe", baiSeZhongZiUI);
            zhongZiUIs.Add("MeiHongSe", meiHongSeZhongZiUI);
            zhongZiUIs.Add("LanSe", lanSeZhongZiUI);
            zhongZiUIs.Add("ZiSe", ziSeZhongZiUI);
        }

        private void FindZhongZiUI()
        {
            hongSeZhongZiUI = transform.FindChild("HongSeZhongZiUI");
            huangSeZhongZiUI = transform.FindChild("HuangSeZhongZiUI");
            fenSeZhongZiUI = transform.FindChild("FenSeZhongZiUI");
            baiSeZhongZiUI = transform.FindChild("BaiSeZhongZiUI");
            lanSeZhongZiUI = transform.FindChild("LanSeZhongZiUI");
            meiHongSeZhongZiUI = transform.FindChild("MeiHongSeZhongZiUI");
            ziSeZhongZiUI = transform.FindChild("ZiSeZhongZiUI");
        }

        /// <summary>
        /// Keys match the child names searched in FindZhongZiUI, so a seed's object name looks up
        /// its burst color.
        /// </summary>
        private void AddBoomColorDic()
        {
            boomColor.Clear();
            // Channels are given as 0–255 values; BoomColor scales them to 0–1.
            boomColor.Add("HongSeZhongZiUI", new BoomColor(205, 50, 61));
            boomColor.Add("HuangSeZhongZiUI", new BoomColor(250, 236, 65));
            boomColor.Add("FenSeZhongZiUI", new BoomColor(239, 124, 131));
            boomColor.Add("BaiSeZhongZiUI", new BoomColor(217, 207, 206));
            boomColor.Add("LanSeZhongZiUI", new BoomColor(83, 105, 238));
            boomColor.Add("MeiHongSeZhongZiUI", new BoomColor(252, 80, 180));
            boomColor.Add("ZiSeZhongZiUI", new BoomColor(216, 85, 252));
        }


        /// <summary>
        /// Does nothing here; subclasses may override it.
        /// </summary>
        public virtual void SelectZhongZiUI()
        {
            
        }

        /// <summary>
        /// Acts only while the select panel is showing: hides it, clears
        /// ZhongZiUIChild.IsSelectZhongZiUI and hides the current flower. Needs FindFixPos to have
        /// set selectZhongZiUI and currentFlower.
        /// </summary>
        public static void CloseSelectUI()
        {
            if (selectZhongZiUI.gameObject.activeSelf)
            {
                selectZhongZiUI.gameObject.SetActive(false);
                ZhongZiUIChild.IsSelectZhongZiUI = false;
                currentFlower.gameObject.SetActive(false);
            }
        }

        //关闭selectUI的接口，给ZhongZiUIPar使用
        public void ICloseSelectUI()
        {
            CloseSelectUI();
        }

        /// <summary>
        /// Splits the current flower's sprite name on underscores and plays the third piece from
        /// the Flower sounds; a name like x_y_z plays z, and a name with fewer than two underscores
        /// throws IndexOutOfRangeException.
        /// </summary>
        public void PlayCurrentFlowerName()
        {
            var spriteName = currentFlower.GetComponent<UISprite>().spriteName;
            var names = spriteName.Split(new char[]{'_'});
            SoundController.PlaySound("Flower", names[2], 0f, false);
        }
        
    }
}
