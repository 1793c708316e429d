/*
 * Pages a row of full-screen views horizontally, either on a fast horizontal swipe or through
 * DoMainButtonClick, and slides a bottom button bar and a highlight to match. Init must run first:
 * it hooks drag start and end on the center object, stores the view and button lists, finds the
 * grids tween and lays out the bottom buttons. A small state machine stops DragStart, DragEnd,
 * Update and button clicks from acting while a page tween runs. UpdateViewIndex clamps and applies
 * the index change, and ShowViewAnimbyindex tweens the grid by one page width per step and returns
 * to ready when the tween finishes.
 */
using obneto.game.tcp.pro;
using UnityEngine;
using System.Collections.Generic;
using obneto.game;
using System;

namespace obneto.game
{
    [AddComponentMenu("NGUI/IU/IUMainscroll")]
    public class IUMainScroll : MonoBehaviour
    {
        /// <summary>
        /// Minimum horizontal travel, in UICamera.lastEventPosition units, for a drag to count as a
        /// page swipe.
        /// </summary>
        public int DragGridLength = 50;//拖动数量    
        /// <summary>
        /// Minimum average speed in units per second, computed as travel times 1000 over the
        /// elapsed server milliseconds.
        /// </summary>
        public int DragGridSpeed = 500;//拖动速度  
        /// <summary>
        /// A drag whose vertical travel exceeds this many units is treated as a vertical gesture,
        /// and the state resets to ready.
        /// </summary>
        public int DragGridLimitY=80;
        private int ViewsNums = 0;
        /// <summary>
        /// Overwritten in InitMoveButs with the bottom grid's cellWidth and half of it.
        /// </summary>
        private float SpaceButs =108f;
        private float SpaceAddButs = 94f;

        private int _viewIndex;


        /// <summary>
        /// Width of one page; each step of the view index shifts the grid by this many units.
        /// </summary>
        const int Wight =  1280;
        private const int State_StartDrag = 1;
        private const int State_EndDrag = 3;
        private const int State_Scrilling = 2;
        private const int State_Ready = 0;

        /// <summary>
        /// Ready is idle and StartDrag means a finger is down. EndDrag is set just before
        /// ShowViewAnimbyindex, which then sets Scrilling. Only the grid tween's finish handler
        /// returns to Ready.
        /// </summary>
        private int state = State_Ready;
        private Vector2 _dragStartPos = new Vector2();
        private TweenPositionPro gridPos;
        private long _dragStartTime = 0;
        private List<GameObject> listsScroll;
        private List<GameObject> listsButs;
        private List<GameObject> listMoveButs;
        private GameObject guangGo;
        public Action<int> OnAnimFinish=null;
        public Action OnStartAnim=null;

        /// <summary>
        /// Fetches the IUMainScroll already on center rather than adding one. gridPos must be
        /// assigned before InitMoveButs, because InitGOTween copies the grid tween's style, curve,
        /// duration and delay.
        /// </summary>
        public static IUMainScroll Init(GameObject center, List<GameObject> listsScroll, List<GameObject> listsButs)
        {
            IUMainScroll bottomScroll = center.GetComponent<IUMainScroll>();
            
            UIEventListener.Get(center).onDragStart = bottomScroll.DragStart;
            UIEventListener.Get(center).onDragEnd = bottomScroll.DragEnd;
            bottomScroll.listsScroll = listsScroll;
            bottomScroll.listsButs = listsButs;
            bottomScroll.gridPos = center.transform.Find("grids").GetComponent<TweenPositionPro>();
            bottomScroll.InitMoveButs();
            return bottomScroll;
        }

        public int ViewIndex
        {
            set
            {
                this._viewIndex = value;
                
            } 
            get
            {
                return this._viewIndex;
            }
        }

        private void InitMoveButs()
        {
            var tran = this.transform.parent.Find("bottom/anim_bottom/anniu_xia");
            SpaceButs = tran.GetComponent<UIGrid>().cellWidth;
            SpaceAddButs = SpaceButs/2.0f;
            float moveX = SpaceAddButs;
            if (listsButs != null )
            {
                if (listsButs.Count > 0)
                {
                    listMoveButs = new List<GameObject>();
                    // listMoveButs[i] holds the button after view i, or the spare butkong slot
                    // after the last view. Each sits at 2*SpaceAddButs + (i+1)*SpaceButs; with
                    // cellWidth 100 that gives x = 200, 300, 400 and so on. The first button is
                    // never moved here.
                    for (int i = 0; i < listsButs.Count; i++)
                    {
                        GameObject moveGo = null;
                        moveX = moveX + SpaceButs;
                        if (i < listsButs.Count - 1)
                        {
                            moveGo = listsButs[i + 1];
                        }
                        else
                        {
                            moveGo = tran.Find("butkong").gameObject;
                        }
                      
                        InitGOTween(moveGo);
                        moveGo.transform.localPosition = new Vector3(SpaceAddButs+ moveX, 0, 0);
                        listMoveButs.Add(moveGo);
                    }
                }
            }
            guangGo = tran.Find("guang").gameObject;
            InitGOTween(guangGo);
        }
        private void InitGOTween(GameObject temp)
        {
            TweenPositionPro tpp = temp.GetComponent<TweenPositionPro>();
            tpp.style = gridPos.style;
            tpp.animationCurve = gridPos.animationCurve;
            tpp.duration = gridPos.duration;
            tpp.delay = gridPos.delay;
        }
        void DragStart(GameObject go)
        {
            // Drags are ignored while a page change is animating. A new DragStart during a drag
            // restarts the time and position measurement.
            if (state == State_Scrilling || state == State_EndDrag)
            {
                return;
            }
            if (state == State_Ready || state == State_StartDrag)
            {
                state = State_StartDrag;
                _dragStartTime = TimeUtil.GetCurrentServerTimeMillis();
                _dragStartPos =  UICamera.lastEventPosition;
            }
        }
        //防止在update 前执行
        void DragEnd(GameObject go)
        {
            // If Update already triggered the page change, the state is no longer StartDrag and
            // the release does nothing.
            if (state == State_Scrilling )
            {
                return;
            }
            if (state == State_StartDrag)
            {
                // The state goes back to Ready before the checks, so a release that fails them
                // simply ends the drag.
                state = State_Ready;
                Vector2 dragEndPos =  UICamera.lastEventPosition;
                if (Math.Abs(_dragStartPos.y - dragEndPos.y) > DragGridLimitY)
                {
                    state = State_Ready;
                    return;
                }
                long dragEndTime = TimeUtil.GetCurrentServerTimeMillis();
                float uiMoveDis = Math.Abs(dragEndPos.x - _dragStartPos.x);
                // Example: 120 units in 200 ms gives 120*1000/200 = 600 per second, which passes
                // the default limits of 50 and 500. The same 120 units in 300 ms gives 400 and is
                // ignored. The division is in float, so zero elapsed time gives an infinite speed
                // that passes.
                if (uiMoveDis < DragGridLength || ((uiMoveDis * 1000) / (dragEndTime - _dragStartTime) < DragGridSpeed))
                {
                    return;
                }
                int curIndex =_viewIndex;
                // An end point left of the start advances to the next view; a rightward swipe goes
                // back one.
                int change = -1;
                if (dragEndPos.x < _dragStartPos.x)
                    change = 1;

                if (UpdateViewIndex(change))
                {
                    ShowViewAnimbyindex(curIndex);
                }
            }
        }
        /// <summary>
        /// Runs the same swipe test every frame while dragging, so a page can change before
        /// release. On success the state moves to EndDrag, so later frames and DragEnd do not
        /// repeat the change. A failed distance or speed test keeps waiting, but too much vertical
        /// travel cancels the drag.
        /// </summary>
        void Update()
        {
            if (state == State_Scrilling || state == State_EndDrag)
            {
                return;
            }
            if (state == State_StartDrag)
            {
                Vector2 dragEndPos = UICamera.lastEventPosition;
                if (Math.Abs(_dragStartPos.y - dragEndPos.y) > DragGridLimitY)
                {
                    state = State_Ready;
                    return;
                }
                long dragEndTime = TimeUtil.GetCurrentServerTimeMillis();
                float uiMoveDis = Math.Abs(dragEndPos.x - _dragStartPos.x);
                if (uiMoveDis < DragGridLength || ((uiMoveDis * 1000) / (dragEndTime - _dragStartTime) < DragGridSpeed))
                {
                    return;
                }
                int curIndex = _viewIndex;
                int change = -1;
                if (dragEndPos.x < _dragStartPos.x)
                    change = 1;
                if (UpdateViewIndex(change))
                {
                    state = State_EndDrag;
                    ShowViewAnimbyindex(curIndex);
                }
            }
        }
        /// <summary>
        /// Applies the offset and clamps it to the list range. Going past either end leaves the
        /// index at that end and returns false. Otherwise it activates the target view and returns
        /// whether the index changed. Example: 3 views at index 2 with v = +1 gives 3, which is
        /// clamped to 2, so the result is false.
        /// </summary>
        private bool UpdateViewIndex(int v)
        {
            int OldIndex = _viewIndex;
            _viewIndex += v;
            if (_viewIndex < 0)
            {
                _viewIndex = 0;
                return false;
            }
            if (_viewIndex > listsScroll.Count - 1)
            {
                _viewIndex = listsScroll.Count - 1;
                return false;
            }
            listsScroll[_viewIndex].SetActive(true);
            if (OldIndex == _viewIndex)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Acts only when idle. The offset newindex - current index lets one click jump several
        /// pages; going from 0 to 2 gives offset 2 and a two-page slide.
        /// </summary>
        public void DoMainButtonClick(int newindex)
        {
            if (state != State_Ready)
            {
                return;
            }
            int curIndex = _viewIndex;
            if (UpdateViewIndex(newindex - _viewIndex))
            {
                state = State_EndDrag;
                ShowViewAnimbyindex(curIndex);
            }
        }
        /// <summary>
        /// Expects _viewIndex to be updated already and takes the previous index. Example: 0 to 2
        /// gives chanetIndex 2 and posMove -2560, so the grid tweens 2560 units left from its
        /// current tweened value.
        /// </summary>
        public void ShowViewAnimbyindex(int oldIndex)
        {
            int chanetIndex = _viewIndex - oldIndex;
            if (chanetIndex == 0)
            {
                return;
            }
            int posMove = -Wight * chanetIndex;            
            
            gridPos.from = gridPos.value;
            gridPos.to = new Vector3(gridPos.value.x + posMove, gridPos.value.y, gridPos.value.z);
            gridPos.Begin();
            AnimButs(oldIndex);
            state = State_Scrilling;
            if (listsScroll!=null && listsScroll.Count>0)
            {
                var temp = listsScroll[_viewIndex];
                // The first child of each view must carry a MainView; its MVShow runs as the slide
                // starts.
                MainView item = temp.transform.GetChild(0).GetComponent<MainView>();
                temp.SetActive(true);
                item.MVShow();
            }            
            // EventDelegate.Set replaces earlier finish handlers, so only this one returns to
            // Ready and reports the new index.
            EventDelegate.Set(gridPos.onFinished, delegate ()
            {
                state = State_Ready;
                if (OnAnimFinish != null)
                {
                    OnAnimFinish(_viewIndex);
                }
            });
            if (OnStartAnim != null)
            {
                OnStartAnim();
            }
            Pools.SpawnSound("music/ui_huadong");
        }
        /// <summary>
        /// Shifts the affected bottom buttons by one cell each. Going forward, listMoveButs from
        /// oldIndex to newIndex-1 move left; going back, those from newIndex to oldIndex-1 move
        /// right. The highlight moves SpaceButs per step. Example: 0 to 2 moves entries 0 and 1 one
        /// cell left, and the highlight two cells right.
        /// </summary>
        private void AnimButs(int oldIndex)
        {
            int chanetIndex = _viewIndex - oldIndex;
            if (chanetIndex == 0)
            {
                return;
            }
            float moveX = SpaceButs * chanetIndex - SpaceAddButs;
            for (int i = 0; i < listMoveButs.Count; i++)
            {
                bool needMove = false;
                if (chanetIndex > 0)
                {
                    if (i >= oldIndex && i < _viewIndex)
                    {
                        moveX = -SpaceButs;
                        needMove = true;
                        
                    }
                }
                else if (chanetIndex < 0)
                {
                    if (i >= _viewIndex && i < oldIndex)
                    {
                        moveX = SpaceButs;
                        needMove = true;
                    }
                }
                if (!needMove)
                {
                    continue;
                }
                var tempTween = listMoveButs[i].GetComponent<TweenPositionPro>();
                tempTween.from = tempTween.value;
                tempTween.to = new Vector3(tempTween.value.x + moveX, tempTween.value.y, tempTween.value.z);
                tempTween.Begin();
                
            }
            moveX = SpaceButs * chanetIndex;
            TweenPositionPro temp1 = guangGo.GetComponent<TweenPositionPro>();
            temp1.from = temp1.value;
            temp1.to = new Vector3(temp1.value.x + moveX, temp1.value.y, temp1.value.z);
            temp1.Begin();
        }
        /// <summary>
        /// Lays listsButs out from x = 0 in steps of SpaceButs, with SpaceAddButs of extra space
        /// after the button at _viewIndex. Only indices below ViewsNums are placed.
        /// </summary>
        private void InitBottomButsPos()
        {
            float xPos = -SpaceButs;
            for (int i = 0; i <= listMoveButs.Count; i++)
            {
                if ((i - 1) == _viewIndex)
                {
                    xPos = xPos + SpaceButs + SpaceAddButs;
                }
                else
                {
                    xPos = xPos + SpaceButs;
                }
                if (i <= ViewsNums - 1)
                {
                    listsButs[i].transform.localPosition = new Vector3(xPos , 0, 0);
                }
            }
        }
    }
}
