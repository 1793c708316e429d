/*
 * Wraps NGUIDynamicScrollBase so a caller can drive a recycled scroll list from a panel, grid,
 * item prefab, cell size, item count and a per-item fill callback. InitComps stores these and
 * starts the base class. Update calls BaseUpdate every frame and forces a refresh once after
 * UpdateItemCount. The static helpers either rebuild the component from scratch or reuse the
 * existing one and report whether it was added.
 */
using UnityEngine;
using System;
using obneto.game.tcp.pro;

namespace obneto.game
{
    public class ListManager : NGUIDynamicScrollBase
    {
        /// <summary>
        /// One lock shared by every instance's Update and both static helpers.
        /// </summary>
        private static object locker = new object();
        // 初始某个Item的UI刷新回调
        private Action<GameObject, int> SetItemData;

        /// <summary>
        /// Set by UpdateItemCount and cleared by the next Update, so a count change forces exactly
        /// one refresh.
        /// </summary>
        private bool fouchUpdateScroll;


        public ListManager()
        {

        }      

        // Use this for initialization
        public void InitComps(UIPanel scrollviewPanel, UIGrid grid, GameObject item,int cellHeight,int cellWidth,int count, Action<GameObject, int> logic)
        {
            panel = scrollviewPanel;
            this.grid = grid;
            prefab = item;

            this.cellHeight = cellHeight;
            this.cellWidth = cellWidth;
            this.DataListCount = count;
            SetItemData = logic;
            base.BaseOnEnable();
        }

        public void UpdateItemCount(int count)
        {
            this.DataListCount = count;
            fouchUpdateScroll = true;
        }


        /// <summary>
        /// The base class calls this with a recycled item and its data index. Without InitComps the
        /// callback is null and only an error is logged.
        /// </summary>
        protected override void ResetItemData(GameObject go,int index)
        {
            if (SetItemData != null)
            {
                SetItemData(go, index);
            }
            else
            {
                Debug.LogError("ListManager DoInit is null!");
            }
        }

        // Update is called once per frame
        void Update()
        {
            lock (locker)
            {
                base.BaseUpdate(fouchUpdateScroll);
                fouchUpdateScroll = false;
            }
        }

        internal static ListManager Creatlistmanager(GameObject listGo,Transform gridTs)
        {
            lock (locker)
            {
                // GetComponents returns an empty array rather than null, so the old grid children
                // are destroyed even when no ListManager existed.
                ListManager[] mplJoyStick = listGo.GetComponents<ListManager>();
                if (mplJoyStick != null)
                {
                    for (int i = 0; i < mplJoyStick.Length; i++)
                    {
                        UnityEngine.Object.Destroy(mplJoyStick[i]);
                    }
                    for (int i = 0; i < gridTs.childCount; i++)
                    {
                        UnityEngine.Object.Destroy(gridTs.GetChild(i).gameObject);
                    }
                }
                ListManager listMgr = listGo.AddComponent<ListManager>();
                return listMgr;
            }
        }
        internal static ListManager Getlistmanager(GameObject listGo, Transform gridTs,out bool isInit)
        {
            lock (locker)
            {
                ListManager listMgr = listGo.GetComponent<ListManager>();
                // isInit is true only when the component had to be added, telling the caller it
                // still needs InitComps.
                isInit = false;
                if (listMgr == null)
                {
                    isInit = true;
                    listMgr = listGo.AddComponent<ListManager>();
                
                }
                return listMgr;
            }
        }
    }
}
