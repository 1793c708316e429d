/*
 * Runs the main-screen tutorial as a singleton overlay. OnEvent starts a coroutine that walks
 * through guide stages, and each step highlights one registered UI object, shows a localized hint
 * beside it, then waits until the player taps the object or dismisses the hint. Steps find their
 * targets by name in lockDic, which ActionCollectGameobject fills from IUMainGuideLocker
 * components in the scene, so collection must run after the screen holding the target is showing.
 * The current stage lives in the cached user profile's guideVar, and it is advanced locally and
 * sent to the server as blocks finish. GuideAutoloopTimer ties the loop together: each completed
 * step sets it to 1, DoGuide counts it down and reruns the stages while it stays positive, and
 * ActionJumpoutGuide zeroes it to stop.
 */
using UnityEngine;
using System.Collections;
using obneto.game;
using System.Collections.Generic;
using obneto.game.tcp.pro;
using msgmodel;
using obneto.game.model;

namespace obneto.game
{
    /// <summary>
    /// All guide state is static and shared through _instance, which stays null until Create runs;
    /// most static actions dereference _instance directly, so they are only usable once a guide has
    /// started.
    /// </summary>
    public class UIMainGuide : UICtrl<UIMainGuideInfo>
    {
        /// <summary>
        /// OpenGuide is a master switch checked by OnEvent. IsGuiding is set by ActionStartGuide
        /// and cleared by ActionEndGuide, and it makes OnEvent ignore new events while a guide
        /// coroutine is running.
        /// </summary>
        public static bool OpenGuide = true;
        public static bool IsGuiding = false;
        const int GuideAutoloopMax = 1;

        /// <summary>
        /// Counts the remaining guide passes. For example, starting at 1, DoGuide drops it to 0 and
        /// runs a pass. Any step resets it to 1, so DoGuide runs another pass. A pass where no step
        /// fires leaves it at 0 and the loop ends.
        /// </summary>
        public static int GuideAutoloopTimer = 1;
        /// <summary>
        /// Holds the last code given to OnEvent; OnEventEnterMain does not branch on it.
        /// </summary>
        public static int EventType = -1;

        /// <summary>
        /// Event codes that callers pass to OnEvent.
        /// </summary>
        public const int Event_EnterMainScenes = 0;
        public const int Event_EnterBattleScenes = 1;
        public const int Event_OpenStore = 2;
        public const int Event_EnterGuideBattleScenes = 3;

        /// <summary>
        /// Guide stages stored in the profile's guideVar. OnEventEnterMain compares them with both
        /// == and &lt;, and ActionUploadGuidevar refuses to move to a lower value, so the numeric
        /// order is the tutorial order.
        /// </summary>
        public const int Var_NoGuide = 0;
        public const int Var_FirstBattle = 1;
        public const int Var_FirstSetname = 2;
        public const int Var_FirstUnlockBox = 3;
        public const int Var_FirstOpenBox = 4;
        public const int Var_FirstBuyKing = 5;
        public const int Var_FirstBuyArcher = 6;
        public const int Var_FirstBuyKnight = 7;
        public const int Var_SecondUnlockBox = 8;
        public const int Var_SecondOpenBox = 9;
        public const int Var_FirstTeamBattle = 10;
        public const int Var_FirstSurvival = 11;

        /// <summary>
        /// Placement of a hint relative to its target, applied in SetMessage. Left and Right line
        /// up the hint's edge with the target's edge. LeftR puts the hint wholly to the right of
        /// the target and RightL wholly to the left. UpD moves it down and DownU moves it up, by
        /// the same distance as Down and Up apart from rounding. Center adds no offset.
        /// </summary>
        public enum Anchor
        {
            Horizontal_Left,
            Horizontal_Right,
            Horizontal_Center,
            Horizontal_LeftR,
            Horizontal_RightL,            
            Vertical_Up,
            Vertical_Down,
            Vertical_UpD,
            Vertical_DownU,
            Vertical_Center
        }

        /// <summary>
        /// Selects which hint panel of UIMainGuideInfo is shown; the arrow variants are placed next
        /// to the target, while Msg_Lock keeps the panel's own position.
        /// </summary>
        public enum MsgType
        {
            Msg_Default,
            Msg_Lock,
            Msg_Arrow_R,
            Msg_Arrow_L,
            Msg_Arrow_U,
            Msg_Arrow_D,

        }

        /// <summary>
        /// Dimming background taken from info.bg in Create and toggled by ActionHideBG and
        /// ActionShowBG; clicks on the swallow layer still reach OnBgClick either way.
        /// </summary>
        GameObject bgGo;
        private static UIMainGuide _instance;
        /// <summary>
        /// Profile cache: Create refreshes it, CearData clears it, and several checks refetch it
        /// when it is null. The stage and ladder properties return -1 while it is null.
        /// </summary>
        private static UserProfile user;
        /// <summary>
        /// Maps a lock name to the last GameObject registered under it; later collections overwrite
        /// entries and nothing here removes them, so an entry can point at an object from an
        /// earlier screen.
        /// </summary>
        System.Collections.Generic.Dictionary<string, GameObject> lockDic;


        public UIMainGuide() { }
        /// <summary>
        /// Builds the overlay on first call and marks its depth as script-controlled; every call,
        /// even on an existing instance, reloads the user profile.
        /// </summary>
        public static UIMainGuide Create()
        {
            if (_instance == null)
            {
                _instance = UICtrl.Create<UIMainGuide>("ui/main/ui_main_guide");
                _instance.depthType = DepthType.Script;
                UIMainGuideInfo info = _instance.GetComponent<UIMainGuideInfo>();
                _instance.bgGo = info.bg.gameObject;
            }
            user = UserManager.GetUserProfile();
            return _instance;
        }

        /// <summary>
        /// Allocates the lock table before any collection can run.
        /// </summary>
        public override void OnCtor(string path)
        {
            base.OnCtor(path);
            lockDic = new Dictionary<string, GameObject>();
        }

        /// <summary>
        /// Taps on the swallowing layer go to OnBgClick. Taps on buttonAssist, the hit area placed
        /// over a locked button, go to ButtonUIOnclick.
        /// </summary>
        public override void ViewDidLoad()
        {
            UIEventListener bgListener = UIEventListener.Get(_swallowGo, true);
            bgListener.onClick = OnBgClick;

            Transform assitTran = _info.buttonAssist;
            UIEventListener.Get(assitTran.gameObject, true).onClick = ButtonUIOnclick;

        }

        /// <summary>
        /// A tap outside only ends a step when touchSideRemoveSelf is true. Description and
        /// message-lock steps set it true; button-locker steps set it false, so the player must tap
        /// the highlighted button itself.
        /// </summary>
        private static void OnBgClick(GameObject go)
        {
            if (!_instance.touchSideRemoveSelf) return;

            if (_instance._showMessageAsync != null)
                _instance.HideMessage();
            if (_instance._showMsglockerAsync != null)
                _instance.HideMessage();
        }
      


        /// <summary>
        /// Create has to run here, before OnEvent calls StartCoroutine on _instance.
        /// </summary>
        public static void ActionStartGuide()
        {
            IsGuiding = true;
            Create().Show();
        }


        /// <summary>
        /// Does nothing while the timer is still positive, so only the end of the DoGuide loop
        /// (timer at 0 or below) closes the guide. It then restores the timer to 1 for the next
        /// event, clears IsGuiding and hides the overlay.
        /// </summary>
        public static void ActionEndGuide()
        {
            if (GuideAutoloopTimer > 0)
                return;
            GuideAutoloopTimer = GuideAutoloopMax;
            IsGuiding = false;
            if (_instance == null)
                return;
            _instance.Hide();
        }

        /// <summary>
        /// Reads pvpTimes from the profile cached by Create.
        /// </summary>
        public static int VarUserPVPTimes
        {
            get
            {
                return user.pvpTimes;
            }
        }

        /// <summary>
        /// Hides only the dimming layer; the overlay and its swallow layer stay up.
        /// </summary>
        public static void ActionHideBG()
        {
            _instance.bgGo.SetActive(false);
        }

        public static void ActionShowBG()
        {
            _instance.bgGo.SetActive(true);
        }



        /// <summary>
        /// One pending wait per kind of step: target steps use _showMessageAsync and message-lock
        /// steps use _showMsglockerAsync. HideMessage marks both done with SetDone and clears them.
        /// </summary>
        AsyncOperation _showMessageAsync;
        AsyncOperation _showMsglockerAsync;
        /// <summary>
        /// Coroutine step that forces a tap on the named target. It shows the finger and a copy of
        /// the target above the overlay, optionally shows a hint, and lays buttonAssist over the
        /// target. It then waits until ButtonUIOnclick hides the message and forwards the tap to
        /// the real button. If the name is not registered, it logs and ends without waiting, and
        /// the calling sequence carries on.
        /// </summary>
        public static IEnumerator ActionSetButtonLocker(string name, string msg, Anchor hor, Anchor ver, MsgType msgType = MsgType.Msg_Default) 
        {
            // Set before the lookup, so a background tap cannot end this step.
            _instance.touchSideRemoveSelf = false;
            GameObject buttonGo = GetGOByLockname(name);
            if (buttonGo == null)
            {
                Debug.LogError("guide go not found:" + name);
                yield break;
            }
            SetGOLockname(buttonGo , true);

            if (!string.IsNullOrEmpty(msg))
            {
                SetMessage(_instance._info, buttonGo, msg, hor, ver, msgType);
            }

            // The assist area sits over the target and receives the tap, because SetGOLockname
            // disables colliders only on the copy while the assist sits on the overlay.
            _instance._info.buttonAssist.position = buttonGo.transform.position;
            _instance._info.buttonAssist.gameObject.SetActive(true);
            GameObject clickBut = buttonGo;
            // When the target itself has no BoxCollider, the first BoxCollider among its children
            // is treated as the clickable object, and that object's listener handler is captured
            // for forwarding.
            if (clickBut.GetComponent<BoxCollider>()==null)
            {
                clickBut = buttonGo.transform.GetComponentInChildren<BoxCollider>().gameObject;
            }
            _instance.UIButtonOnclick = UIEventListener.Get(clickBut, true).onClick;
            _instance.UIButton = clickBut;
            // Created last so the handle exists before the coroutine yields on it; the timer reset
            // makes DoGuide run another pass after this one.
            _instance._showMessageAsync = new AsyncOperation();
            GuideAutoloopTimer = GuideAutoloopMax;
            yield return _instance._showMessageAsync;
        }

        /// <summary>
        /// Drops the cached profile; later stage reads return -1 until Create or a lazy refetch
        /// fills it again.
        /// </summary>
        internal static void CearData()
        { 
            user = null;
        }

        /// <summary>
        /// Coroutine step that only explains a target. It shows the copy and hint without the
        /// finger or assist area, and any background tap ends it through OnBgClick and HideMessage.
        /// </summary>
        public static IEnumerator ActionShowDescription(string name, string msg, Anchor hor, Anchor ver, MsgType msgType = MsgType.Msg_Default)
        {
            _instance.touchSideRemoveSelf = true;
            GameObject go = GetGOByLockname(name);
            if (go == null)
            {
                Debug.LogError("guide go not found:" + name);
                yield break;
            }
            SetGOLockname(go, false);

            if (!string.IsNullOrEmpty(msg))
            {
                SetMessage(_instance._info, go, msg, hor, ver, msgType);
            }
            GuideAutoloopTimer = GuideAutoloopMax;
            _instance._showMessageAsync = new AsyncOperation();
            yield return _instance._showMessageAsync;
        }


        /// <summary>
        /// Coroutine step showing the msgLock text panel without a target; a background tap ends
        /// it. An empty key leaves the panel as it was, but the step still waits.
        /// </summary>
        public static IEnumerator ActionShowMesLock(string msg)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                _instance.SetMsgLock(msg);
            }
            _instance.touchSideRemoveSelf = true;
            GuideAutoloopTimer = GuideAutoloopMax;
            _instance._showMsglockerAsync = new AsyncOperation();
            yield return _instance._showMsglockerAsync;
        }

        /// <summary>
        /// Shows only the lock panel, with localized text, and hides every other hint panel.
        /// </summary>
        public void SetMsgLock(string msg)
        {
            _info.msgLock.Find("txt").GetComponent<UILabel>().text = LanguageUtil.GetText(msg);
            _info.msgLock.gameObject.SetActive(true);
            _info.msg.gameObject.SetActive(false);
            _info.msgPerD.gameObject.SetActive(false);
            _info.msgPerU.gameObject.SetActive(false);
            _info.msgPerL.gameObject.SetActive(false);
            _info.msgPerR.gameObject.SetActive(false);
        }
        

        /// <summary>
        /// Removes the target copy, then completes whichever wait is pending so the coroutine
        /// resumes, then hides all hint panels. The finger and assist area are left for
        /// ButtonUIOnclick to hide.
        /// </summary>
        public void HideMessage()
        {
            ClearClonegameobject();
            if (_showMessageAsync != null)
            {
                _showMessageAsync.SetDone();
                _showMessageAsync = null;
            }
            if (_showMsglockerAsync != null)
            {
                _showMsglockerAsync.SetDone();
                _showMsglockerAsync = null;
            }
            _info.msg.gameObject.SetActive(false);
            _info.msgLock.gameObject.SetActive(false);
            _info.msgPerD.gameObject.SetActive(false);
            _info.msgPerL.gameObject.SetActive(false);
            _info.msgPerR.gameObject.SetActive(false);
            _info.msgPerU.gameObject.SetActive(false);
        }

        /// <summary>
        /// Handler and object captured by ActionSetButtonLocker, replayed once by ButtonUIOnclick
        /// and then cleared.
        /// </summary>
        UIEventListener.VoidDelegate UIButtonOnclick;
        GameObject UIButton;
        /// <summary>
        /// Order matters here. HideMessage first completes the step's wait, then the overlay pieces
        /// are hidden, and then the captured handler runs with the original object as sender, so
        /// the real button behaves as if tapped directly.
        /// </summary>
        static void ButtonUIOnclick(GameObject go)
        {

            _instance.HideMessage();

            _instance._info.buttonAssist.gameObject.SetActive(false);
            _instance._info.shou.gameObject.SetActive(false);

            _instance.UIButtonOnclick(_instance.UIButton);

            _instance.UIButton = null;
            _instance.UIButtonOnclick = null;
        }



        /// <summary>
        /// Returns null when there is no overlay yet or the name was never registered; callers log
        /// and skip the step.
        /// </summary>
        public static GameObject GetGOByLockname(string lockName)
        {
            if (_instance == null)
            {
                return null;
            }
            GameObject retGo = null;
            _instance.lockDic.TryGetValue(lockName, out retGo);
            return retGo;
        }

        /// <summary>
        /// Registers each locker under its lockName; a name seen again replaces the earlier object.
        /// The stage sequences call it with FindObjectsOfType, which returns only active objects,
        /// so most calls follow a short wait that lets the previous tap open its screen first.
        /// </summary>
        public static void ActionCollectGameobject(IUMainGuideLocker[] array)
        {
            for(int i=0; i<array.Length; i++)
            {
                GameObject go = array[i].gameObject;
                string lockName =  array[i].lockName;



                IUMainGuideLocker locker = array[i];
                if (locker.lockName.Equals(lockName))
                {
                    _instance.lockDic[lockName] = go;
                }
            }
        }

        public static bool EventCheckFrist() 
        {
            bool result = false;


            return result;
        }


        /// <summary>
        /// Builds the highlight for one target and returns the target's world position. It places
        /// and restarts the finger animation when requested, replaces any earlier copy with a fresh
        /// clone under cloneTransform, makes the clone inert, and raises its widget depths so it
        /// draws above the overlay.
        /// </summary>
        public static Vector3 SetGOLockname(GameObject go, bool isShowFinger)
        {  
            Vector3 localPos = go.transform.position;

            if (isShowFinger)
            {
                //设置手指
                _instance._info.shou.position = localPos;
                _instance._info.shou.gameObject.SetActive(true);
                _instance._info.shouAnim.Stop();
                _instance._info.shouAnim.Play("yindao_shouzhi");
            }
            
            
            // Clearing first keeps a single copy, so GetChild(0) below refers to the new clone.
            ClearClonegameobject();

            //克隆按钮 设置显示的提示文字
            Transform cloneTransform = _instance._info.cloneTransform;

            Pools.InstantiateUI(go.transform, cloneTransform);

            // Each cloned widget's depth is offset by the clone root's depth; for example, a root
            // depth of 100 and a child depth of 3 gives 103.
            int widgetCloneDepth = cloneTransform.GetComponent<UIWidget>().depth;
            List<Transform> cloneChilds = FindAllChilds(cloneTransform.transform);
            for (int i = 0; i < cloneChilds.Count; i++)
            {
                Transform t = cloneChilds[i];
                //本地化去掉
                if (t.GetComponent<IULocalize>() != null)
                {
                    t.GetComponent<IULocalize>().enabled = false;
                }
                //碰撞去掉
                if (t.GetComponent<BoxCollider>() != null)
                {
                    t.GetComponent<BoxCollider>().enabled = false;
                    // The assist area takes the size of the widget that owns the collider, so the
                    // tap area matches the real button.
                    _instance._info.buttonAssist.GetComponent<UIWidget>().width = t.GetComponent<UIWidget>().width;
                    _instance._info.buttonAssist.GetComponent<UIWidget>().height = t.GetComponent<UIWidget>().height;
                }

                if (t.GetComponent<UIButton>() != null)
                {
                    t.GetComponent<UIButton>().enabled = false;
                }

                if (t.GetComponent<UIWidget>() != null)
                {
                    UIWidget widget = t.GetComponent<UIWidget>();
                    widget.depth += widgetCloneDepth;
                    t.gameObject.SetActive(t.gameObject.activeSelf);
                }
            }


            // Moves the clone's top child onto the original's world position so the copy overlays
            // it exactly.
            cloneTransform.GetChild(0).position =  go.transform.position;
            cloneTransform.gameObject.SetActive(true);
          
            return localPos;
        }


        /// <summary>
        /// Depth-first list of every descendant, excluding the root itself; a root with children A
        /// (holding A1) and B gives A, A1, B.
        /// </summary>
        static List<Transform> FindAllChilds(Transform transform)
        {
            List<Transform> ts = new List<Transform>();
            if (transform.childCount > 0)
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    Transform child = transform.GetChild(i);
                    ts.Add(child);
                    if (child.childCount > 0)
                    {
                        ts.AddRange(FindAllChilds(child));
                    }
                }
            }
            return ts;
        }

        /// <summary>
        /// Destroy is deferred until the end of the frame, so each child is detached first to make
        /// childCount drop at once; the loop runs backwards because detaching shifts later indices
        /// down.
        /// </summary>
        public static void ClearClonegameobject()
        {
            Transform cloneTransform = _instance._info.cloneTransform;
            if (cloneTransform.childCount > 0)
            {
                for (int i = cloneTransform.childCount - 1; i >= 0; i--)
                {
                    GameObject child = cloneTransform.GetChild(i).gameObject;
                    child.transform.parent = null;
                    GameObject.Destroy(child);
                }
            }
            cloneTransform.gameObject.SetActive(false);
        }





        /// <summary>
        /// Shows exactly one hint panel, chosen by msgType, sets its localized text and restarts
        /// the hint tweens. For every type except Msg_Lock, it places the panel on the target and
        /// offsets it by half the target and label sizes according to the two anchors.
        /// </summary>
        public static void SetMessage(UIMainGuideInfo _info, GameObject go, string msg, Anchor hor, Anchor ver, MsgType msgType)
        {
            //显示提示文字
            _info.msgLock.gameObject.SetActive(msgType == MsgType.Msg_Lock);
            _info.msg.gameObject.SetActive(msgType == MsgType.Msg_Default);
            _info.msgPerD.gameObject.SetActive(msgType == MsgType.Msg_Arrow_D);
            _info.msgPerR.gameObject.SetActive(msgType == MsgType.Msg_Arrow_R);
            _info.msgPerL.gameObject.SetActive(msgType == MsgType.Msg_Arrow_L);
            _info.msgPerU.gameObject.SetActive(msgType == MsgType.Msg_Arrow_U);
            // Default label and panel, replaced below for each non-default type.
            UILabel label = _info.msg.Find("txt").GetComponent<UILabel>();
            GameObject msgGo = _info.msg.gameObject;
            if (msgType == MsgType.Msg_Lock)
            {
                label = _info.msgLock.Find("txt").GetComponent<UILabel>();
                msgGo = _info.msgLock.gameObject;
            }
            else if (msgType == MsgType.Msg_Arrow_D)
            {
                label = _info.msgPerD.Find("txt").GetComponent<UILabel>();
                msgGo = _info.msgPerD.gameObject;
            }
            else if (msgType == MsgType.Msg_Arrow_R)
            {
                label = _info.msgPerR.Find("txt").GetComponent<UILabel>();
                msgGo = _info.msgPerR.gameObject;
            }
            else if (msgType == MsgType.Msg_Arrow_L)
            {
                label = _info.msgPerL.Find("txt").GetComponent<UILabel>();
                msgGo = _info.msgPerL.gameObject;
            }
            else if (msgType == MsgType.Msg_Arrow_U)
            {
                label = _info.msgPerU.Find("txt").GetComponent<UILabel>();
                msgGo = _info.msgPerU.gameObject;
            }



            label.text = LanguageUtil.GetText(msg);

            for (int i = 0; i < _info.msgTweens.Length; i++)
            {
                // Sends Begin to each tween so the hint animation restarts on every step.
                _info.msgTweens[i].SendMessage("Begin");
            }

            // The panel is switched off while it is moved and switched on again at the end, so it
            // ends up active in every case.
            msgGo.SetActive(false);
            if (msgType != MsgType.Msg_Lock)
            {
                msgGo.transform.position = go.transform.position;
                Vector3 localPos = msgGo.transform.localPosition;

                // Takes the largest width and height found on the target and its child widgets;
                // for example, a 200x80 button holding a 60x60 icon gives 200x80.
                int panelW = 0;
                int panelH = 0;

                UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
                UIWidget widget = go.GetComponent<UIWidget>();
                if (widget != null)
                {
                    if (panelW < widget.width) panelW = widget.width;
                    if (panelH < widget.height) panelH = widget.height;
                }

                for (int i = 0; i < widgets.Length; i++)
                {
                    UIWidget w = widgets[i];
                    if (panelW < w.width) panelW = w.width;
                    if (panelH < w.height) panelH = w.height;
                }

                // Label size padded by 10 on each axis before use in the offsets.
                int lableW = label.width + 10;
                int lableH = label.height + 10;
                // The offsets use integer halves. With panelW 200 and lableW 100, Left moves x by
                // -50, Right by +50, LeftR by +150 and RightL by -150.
                if (hor == Anchor.Horizontal_Left)
                {
                    localPos.x -= (panelW - lableW) / 2;
                }
                else if (hor == Anchor.Horizontal_Right)
                {
                    localPos.x += (panelW - lableW) / 2;
                }
                else if (hor == Anchor.Horizontal_Center)
                {

                }
                else if (hor == Anchor.Horizontal_LeftR)
                {
                    localPos.x += (panelW + lableW) / 2;
                }
                else if (hor == Anchor.Horizontal_RightL)
                {
                    localPos.x -= (panelW + lableW) / 2;
                }

                // Down and Up halve each size separately, while UpD and DownU halve the sum. With
                // panelH 81 and lableH 41, Down moves y by 60 (40 + 20) and UpD moves it by 61.
                if (ver == Anchor.Vertical_Down)
                {
                    localPos.y -= panelH / 2 + lableH / 2;
                }
                else if (ver == Anchor.Vertical_Up)
                {
                    localPos.y += panelH / 2 + lableH / 2;
                }
                else if (ver == Anchor.Vertical_Center)
                {
                }
                else if (ver == Anchor.Vertical_UpD)
                {
                    localPos.y -= (panelH + lableH) / 2;
                }
                else if (ver == Anchor.Vertical_DownU)
                {
                    localPos.y += (panelH + lableH) / 2;
                }
                msgGo.transform.localPosition = localPos;
            }

            msgGo.SetActive(true);
            
        }



        //条件判断是否可
        public static bool ActionCanIunitComposite(string id)
        {
            bool result = false;
            if(user == null)
            {
                user = UserManager.GetUserProfile();
            }

            if (user != null)
            { 
                IUnit junit = ProtoItemManager.getIItem<IUnit>(id);

                if (junit != null)
                {
                    // A unit the player already owns always gives false here.
                    Soldier soldier = user.GetPSoldierbyItemid(junit.shortId);
                    if (soldier == null)
                    {
                        IItem ichip = ProtoItemManager.getIItem<IItem>(junit.chipItem);
                        Item item = user.GetPItembyItemid(ichip.shortId);
                        if (item != null && item.num >= junit.chipNum && user.gold >= junit.coin)
                        { 
                            result = true;
                        }
                    }
                }
                else
                {
                    IKing king = ProtoItemManager.getIItem<IKing>(id);
                    if (king != null)
                    {
                        King c_king = user.GetPKingbyItemid(king.shortId);
                        Item item = user.GetPItembyItemid(king.chipItem);
                        if (item != null && item.num >= king.chipNum && user.gold >= king.coin)
                        {
                            result = true;
                        }
                    }

                }
            }
            return result;
        }


        /// <summary>
        /// Checks only the first open-box slot. It needs a nonzero itemId, boxState equal to 2, and
        /// an openTime at or before the current server time in seconds.
        /// </summary>
        public static bool ActionCanOpen1Box()
        {
            bool result = false;
            if (user == null)
            {
                user = UserManager.GetUserProfile();
            }
            if (user != null)
            {
                BoxOpen boxOpen = user.openboxs[0];

                //解锁
                result =
                    boxOpen.itemId != 0 &&
                    boxOpen.boxState == 2 &&
                    boxOpen.openTime <= TimeUtil.GetCurrentServerTimeSecond();
            }
            return result;
        }

        /// <summary>
        /// Ladder level configured as the threshold for the team battle guide; the survival version
        /// below reads a different parameter the same way.
        /// </summary>
        public static int ActionTeambattleLadderlimit()
        { 
            ILadder ladder = ProtoItemManager.getIItem<ILadder>(GlobalDefinition.ClientParmeter.teamBattleLadderLimit);
            return ladder.level;
        }

        public static int ActionSurvivalbattleLadderlimit()
        {
            ILadder ladder = ProtoItemManager.getIItem<ILadder>(GlobalDefinition.ClientParmeter.survivalBattleLadderLimit);
            return ladder.level;
        }

        /// <summary>
        /// Zeroing the timer stops DoGuide after this pass, as long as no later step in the same
        /// pass resets it; every caller here yields break right after.
        /// </summary>
        public static void ActionJumpoutGuide()
        {
            GuideAutoloopTimer = 0;
        }

        /// <summary>
        /// Only moves the stage forward or keeps it the same. For example, with guideVar 4, guide 5
        /// updates the stage and sends it, while guide 3 logs an error and sends nothing. The local
        /// value is changed before the message is built, without waiting for any reply.
        /// </summary>
        public static void ActionUploadGuidevar(int guide)
        {
            if (user == null)
            {
                user = UserManager.GetUserProfile();
            }
            if (user != null)
            {
                if (user.guideVar <= guide)
                {
                    int uploadguide = guide;
                    Var_MainGuide = guide;

                    GTCPMessage.CreatMsg(
                        new CSUpdateGuidevar(){player_guid = user.player_guid , guideVar = uploadguide }
                        , null, false, null, null).SendMessage();
                }
                else
                { 
                    Debug.LogError("uploadguide < var_mainguide guide=" +guide);
                }
            }
            else
            {
                Debug.LogError("user == null can't set guidevar");
            }
        }

        /// <summary>
        /// Sets the stage on the cached profile only, with no server message and no ordering check.
        /// </summary>
        public static void ActionUpdatelocalGuidevar(int guide)
        {
            if (user != null)
            {
                Var_MainGuide = guide;
            }
            else
            {
                Debug.LogError("user == null can't set guidevar");
            }
        }



        public static bool CheckEvent(JudgeAttr judge)
        { 
            bool result = false;

            
            
            return result;
        }




        /// <summary>
        /// Ignored while the guide is switched off or a guide is already running. Otherwise it
        /// shows the overlay and runs DoEvent on it, which ends the guide when the loop finishes.
        /// </summary>
        public static void OnEvent(int eventType)
        {
            if (!OpenGuide || IsGuiding)
                return;           
            EventType = eventType;
            ActionStartGuide();
            _instance.StartCoroutine(DoEvent());
        }


        /// <summary>
        /// ActionEndGuide runs only after every DoGuide pass has finished.
        /// </summary>
        static IEnumerator DoEvent()
        {

            yield return DoGuide();
            ActionEndGuide();
        }




        /// <summary>
        /// Each pass lowers the timer and then runs the stage checks. A pass in which any step ran
        /// leaves the timer at 1 and recurses; a pass with no steps, or one that called
        /// ActionJumpoutGuide, leaves it at 0 and returns.
        /// </summary>
        public static IEnumerator DoGuide()
        {
            GuideAutoloopTimer--;

            yield return OnEventEnterMain();
            if (GuideAutoloopTimer > 0)
            { 
                yield return DoGuide();
            }
        }




        /// <summary>
        /// Checks the tutorial blocks in a fixed order during one pass. Each block is gated by the
        /// stored stage, the profile or the ladder state. Some blocks end with ActionJumpoutGuide
        /// and yield break; others fall through, so several blocks can run in one pass.
        /// </summary>
        public static IEnumerator OnEventEnterMain()
        {
            //模块一宝箱
            if (Var_MainGuide == Var_FirstSetname)
            {
                // Box block, entered at stage FirstSetname; it waits briefly and collects lockers
                // before the first lookup.
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());


                yield return ActionSetButtonLocker("宝箱位一", "导弹战利品提示_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);

                // Collects again because tapping the slot opens the view that holds the unlock
                // button.
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());

                ActionHideBG();



                yield return new WaitForSeconds(0.4f);
                //开始解锁
                yield return ActionShowDescription("开始解锁", "宝箱介绍_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                
                

                ActionShowBG();
                yield return ActionSetButtonLocker("开始解锁", "解锁宝箱_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                // The stage advances and is uploaded right after the unlock tap, before waiting
                // for the box.
                Var_MainGuide = Var_FirstUnlockBox;
                ActionUploadGuidevar(Var_MainGuide);

                ActionHideBG();
                
                // Polls up to 20 times, 0.2 s apart, for about 4 s. If the box is still not
                // openable, the next block's check fails and that block waits for a later pass or
                // event.
                int max = 0;
                
                while (!ActionCanOpen1Box() && max < 20)
                {
                    max++;
                    yield return new WaitForSeconds(0.2f);
                }
            }

            if (Var_MainGuide == Var_FirstUnlockBox && ActionCanOpen1Box())
            {
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                ActionShowBG();
                yield return ActionSetButtonLocker("宝箱位一", "打开宝箱_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                Var_MainGuide = Var_FirstOpenBox;
                ActionUploadGuidevar(Var_MainGuide);

                // Ends the loop after the box is opened; later blocks wait for another event.
                ActionJumpoutGuide();
                yield break;
            }


            //模块二部队
            if (Var_MainGuide == Var_FirstOpenBox
                && ActionCanIunitComposite("国王-导弹"))
            {
                // Army block for the king unit, entered at stage FirstOpenBox when the king can be
                // composed; it walks through the army screen, the unit and the recruit button.
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("部队", "获得导弹队长_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("国王-导弹", "锁定导弹队长_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("招募", "招募导弹队长_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                // The stage is recorded once the recruit button has been tapped, before the
                // follow-up steps.
                Var_MainGuide = Var_FirstBuyKing;
                ActionUploadGuidevar(Var_MainGuide);
                ActionHideBG();


                // Waits 5 seconds after recruiting before collecting lockers again.
                yield return new WaitForSeconds(5f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                // A button locker with Msg_Lock shows the finger on the name target while the text
                // stays in the lock panel's own position.
                yield return ActionSetButtonLocker("名称", "导弹队长介绍_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Lock);
                ActionShowBG();
                yield return ActionSetButtonLocker("对战", "队长回战斗界面_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return new WaitForSeconds(0.4f);
                yield return ActionSetButtonLocker("自由模式", "锁定自由模式_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                yield return new WaitForSeconds(0.2f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionShowMesLock("配兵介绍_主界面引导");
                yield return ActionSetButtonLocker("国王-导弹", "上阵导弹队长_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                yield return ActionShowDescription("开始游戏", "开始游戏_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);

            }

            //模块三战利品

            if (Var_MainGuide < Var_SecondUnlockBox
                && Var_LadderStar >= 1)
            {
                // Second box block, entered below stage SecondUnlockBox with at least one ladder
                // star; a missing profile gives -1 stars and skips it.
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("宝箱位一", "弓箭手战利品提示_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());


                yield return new WaitForSeconds(0.4f);
                yield return ActionSetButtonLocker("开始解锁", "解锁弓箭手宝箱_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                Var_MainGuide = Var_SecondUnlockBox;
                ActionUploadGuidevar(Var_MainGuide);

                ActionHideBG();

                // Same polling as the first box block: up to 20 checks 0.2 s apart.
                int max = 0;

                while (!ActionCanOpen1Box() && max < 20)
                {
                    max++;
                    yield return new WaitForSeconds(0.2f);
                }
            }

            if (Var_MainGuide == Var_SecondUnlockBox && ActionCanOpen1Box())
            {
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                ActionShowBG();
                yield return ActionSetButtonLocker("宝箱位一", "打开弓箭手宝箱_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                Var_MainGuide = Var_SecondOpenBox;
                ActionUploadGuidevar(Var_MainGuide);
                ActionJumpoutGuide();
                yield break;
            }


            //模块四部队弓箭手
            if (ActionCanIunitComposite("弓箭手"))
            {
                // Gated only on whether the archer can be composed, not on the stage, and it
                // writes no stage; it ends the loop when done.
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("部队", "获得弓箭手_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("兵种", "进兵种界面_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                yield return new WaitForSeconds(0.2f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("弓箭手", "锁定弓箭手兵种_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return new WaitForSeconds(0.4f);
                yield return ActionSetButtonLocker("招募", "招募弓箭手兵种_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                ActionHideBG();

                // Waits 5 seconds after recruiting before the next collection.
                yield return new WaitForSeconds(5f);

                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("名称", "招募弓箭手结束_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Lock);
                ActionShowBG();
                yield return ActionSetButtonLocker("对战", "兵种回战斗界面_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("自由模式", "锁定自由模式_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                yield return new WaitForSeconds(0.2f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionShowMesLock("招募总结_主界面引导");
                yield return ActionSetButtonLocker("弓箭手", "上阵弓箭手提示_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                yield return ActionShowDescription("开始游戏", "开始游戏_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                ActionJumpoutGuide();
                yield break;
            }


            //模块五部队骑士
            if (ActionCanIunitComposite("骑士"))
            {
                // Knight block: it first explains the army button, then forces a tap on that same
                // button.
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionShowDescription("部队", "获得骑士_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return ActionSetButtonLocker("部队", "进部队界面_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("兵种", "进兵种界面_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                yield return new WaitForSeconds(0.2f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("骑士", "锁定骑士兵种_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return new WaitForSeconds(0.4f);
                yield return ActionSetButtonLocker("招募", "招募骑士兵种_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                ActionHideBG();

                yield return new WaitForSeconds(5f);

                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("名称", "招募骑士结束_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Lock);
                ActionShowBG();
                yield return ActionSetButtonLocker("对战", "兵种回战斗界面_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("自由模式", "锁定自由模式_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                yield return new WaitForSeconds(0.6f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionShowDescription("骑士", "上阵骑士提示_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                yield return ActionShowDescription("开始游戏", "开始游戏_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                ActionJumpoutGuide();
                yield break;
            }

            //模块六部队蛮兵
            if (ActionCanIunitComposite("蛮兵"))
            {
                // Same flow as the knight block, but it ends on the unit hint without the
                // start-game step.
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionShowDescription("部队", "获得蛮兵_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return ActionSetButtonLocker("部队", "进部队界面_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("兵种", "进兵种界面_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                yield return new WaitForSeconds(0.2f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("蛮兵", "锁定蛮兵兵种_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return new WaitForSeconds(0.4f);
                yield return ActionSetButtonLocker("招募", "招募蛮兵兵种_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                ActionHideBG();

                yield return new WaitForSeconds(5f);

                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("名称", "招募蛮兵结束_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Lock);
                ActionShowBG();
                yield return ActionSetButtonLocker("对战", "兵种回战斗界面_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("自由模式", "锁定自由模式_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                yield return new WaitForSeconds(0.6f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionShowDescription("蛮兵", "上阵蛮兵提示_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                ActionJumpoutGuide();
                yield break;
            }


            //模块七部队法师
            if (ActionCanIunitComposite("法师"))
            {
                // Mage block, same flow and ending as the block above.
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionShowDescription("部队", "获得法师_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return ActionSetButtonLocker("部队", "进部队界面_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("兵种", "进兵种界面_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                yield return new WaitForSeconds(0.2f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("法师", "锁定法师兵种_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return new WaitForSeconds(0.4f);
                yield return ActionSetButtonLocker("招募", "招募法师兵种_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                ActionHideBG();

                yield return new WaitForSeconds(5f);

                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("名称", "招募法师结束_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Lock);
                ActionShowBG();
                yield return ActionSetButtonLocker("对战", "兵种回战斗界面_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("自由模式", "锁定自由模式_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                yield return new WaitForSeconds(0.6f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionShowDescription("法师", "上阵法师提示_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                ActionJumpoutGuide();
                yield break;
            }


            //模块八部队斧头兵
            if (ActionCanIunitComposite("斧头兵"))
            {
                // Axe unit block, same flow; its unit target's hint is placed to the right, unlike
                // the blocks before it.
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionShowDescription("部队", "获得斧头兵_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return ActionSetButtonLocker("部队", "进部队界面_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("兵种", "进兵种界面_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                yield return new WaitForSeconds(0.2f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("斧头兵", "锁定斧头兵兵种_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return new WaitForSeconds(0.4f);
                yield return ActionSetButtonLocker("招募", "招募斧头兵兵种_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                ActionHideBG();


                yield return new WaitForSeconds(5f);

                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("名称", "招募斧头兵结束_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Lock);
                ActionShowBG();
                yield return ActionSetButtonLocker("对战", "兵种回战斗界面_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionSetButtonLocker("自由模式", "锁定自由模式_主界面引导", Anchor.Horizontal_LeftR, Anchor.Vertical_Center, MsgType.Msg_Arrow_L);
                yield return new WaitForSeconds(0.6f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionShowDescription("斧头兵", "上阵斧头兵提示_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                ActionJumpoutGuide();
                yield break;
            }

       

            //团战
            if (Var_MainGuide < Var_FirstTeamBattle && Var_Ladderlevel == ActionTeambattleLadderlimit())
            {
                // Runs only while the stage is below FirstTeamBattle and the ladder level exactly
                // equals the configured threshold. The stage is recorded only after all the steps
                // have finished.
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionShowDescription("团战模式", "团战模式开启_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                yield return ActionSetButtonLocker("团战模式", "锁定团战模式_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                yield return new WaitForSeconds(0.2f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionShowMesLock("团战模式介绍_主界面引导");
                yield return ActionShowMesLock("团战模式介绍2_主界面引导");
                yield return ActionShowDescription("邀请好友", "邀请好友_主界面引导", Anchor.Horizontal_Left, Anchor.Vertical_Up, MsgType.Msg_Arrow_D);

                Var_MainGuide = Var_FirstTeamBattle;
                ActionUploadGuidevar(Var_MainGuide);
            }
            //生存模式
            if (Var_MainGuide < Var_FirstSurvival && Var_Ladderlevel == ActionSurvivalbattleLadderlimit())
            {
                // Survival block, gated the same way against its own threshold; it shows three
                // explanations on one target before forcing the tap.
                yield return new WaitForSeconds(0.4f);
                ActionCollectGameobject(GameObject.FindObjectsOfType<IUMainGuideLocker>());
                yield return ActionShowDescription("生存模式", "生存模式开启_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                yield return ActionShowDescription("生存模式", "生存模式介绍_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                yield return ActionShowDescription("生存模式", "生存模式介绍2_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                yield return ActionSetButtonLocker("生存模式", "锁定生存模式_主界面引导", Anchor.Horizontal_RightL, Anchor.Vertical_Center, MsgType.Msg_Arrow_R);
                // No jump-out here. The timer left at 1 by these steps makes DoGuide run another
                // pass, and the updated stage keeps this block from repeating.
                Var_MainGuide = Var_FirstSurvival;
                ActionUploadGuidevar(Var_MainGuide);
            }

        }


        /// <summary>
        /// Stage read from and written to the cached profile; it reads -1 and ignores writes,
        /// logging an error, when there is no profile.
        /// </summary>
        public static int Var_MainGuide
        {
            get 
            {
                if (user != null)
                {
                    return user.guideVar;
                }
                else
                {
                    Debug.LogError("user is null con't get guide var!");
                    return -1;
                }
            }
            set
            {
                if (user != null)
                {
                    user.guideVar = value;
                }
                else
                {
                    Debug.LogError("user is null con't get guide var!");
                }
            }
        }


        /// <summary>
        /// Resolves the profile's ladderId through the item config and returns that ladder's level,
        /// or -1 without a profile.
        /// </summary>
        public static int Var_Ladderlevel
        {
            get 
            {
                if (user != null)
                {
                    ILadder ilaj = ProtoItemManager.getIItem<ILadder>(user.ladderId);
                    return ilaj.level;
                }
                else
                {
                    Debug.LogError("user is null con't get Var_Ladderlevel var!");
                    return -1;
                }
            }
        }

        /// <summary>
        /// Star count from the profile, or -1 without one, which fails the check of at least one
        /// star.
        /// </summary>
        public static int Var_LadderStar
        {
            get 
            {
                if (user != null)
                {
                    return user.ladderStar;
                }
                else
                {
                    Debug.LogError("user is null con't get Var_Ladderlevel var!");
                    return -1;
                }
            }
        }
    }
}
