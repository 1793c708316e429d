/*
 * Shows the detail dialog for one box slot in the player's openboxs list and drives unlocking or
 * opening it. Create records the slot index and a real-time stamp. ViewDidLoad resolves the slot's
 * IBox, fills the shared labels, box image and colored card grid, and calls UpdateButtons; Update
 * then repeats that call about once a second so the countdown and diamond price stay current.
 * UpdateButtons shows one of four button groups, depending on the slot's state and on which slot,
 * if any, is unlocking. ButtonStartOpenboxClick sends CSUnLockBox to start a timed unlock, and
 * ButtonOpenboxClick sends CSOpenBox, paying the diamond amount cached on the pressed button.
 */
using UnityEngine;
using System.Collections.Generic;
using obneto.game.tcp.pro;
using obneto.game.model;
using msgmodel;

namespace obneto.game
{
    public class UIOpenBox : UICtrl
    {
        /// <summary>
        /// Index into user.openboxs. Every handler reads it again, so the list must still have an
        /// entry at this position.
        /// </summary>
        int selectIndex;
        /// <summary>
        /// Real time of the last button refresh, which Update compares against.
        /// </summary>
        float timer;
        Transform pannelTf;
        UserProfile user;
        IBox ibox;

        /// <summary>
        /// These button groups are found on the first UpdateButtons call; jiesuoTf being null marks
        /// that they are not cached yet.
        /// </summary>
        Transform jiesuoTf;
        Transform lijidakai1Tf;
        Transform lijidakai2Tf;
        Transform lijidakai3Tf;

        public static UIOpenBox Create(int index)
        {
            UIOpenBox uictrl = UICtrl.Create<UIOpenBox>(MainUI.ui_main_openBox);
            uictrl.touchSideRemoveSelf = true; 
            uictrl.selectIndex = index;
            uictrl.timer = Time.realtimeSinceStartup;
            uictrl.doAndroidKeyEscape = ()=> { uictrl.ButCloseClick(null); };
            return uictrl;
        }

        public override void ViewDidLoad()
        {
            user = UserManager.GetUserProfile();
            // The slot stores only an item id. The box's static data, such as card totals, color
            // and unlock duration, comes from ProtoItemManager.
            ibox = ProtoItemManager.getIItem<IBox>(user.openboxs[selectIndex].itemId);
            //--宝箱信息
            string pannelName1 = "anim/pannel1";
            string pannelName2 = "anim/pannel2";
            Transform tansf1 = Find(pannelName1);
            Transform tansf2 = Find(pannelName2);
            pannelTf = tansf1;
            bool ispannel2 = false;
            if (ibox.blueItemTotal > 0 || ibox.orangeItemTotal > 0 || ibox.purpleItemTotal > 0)
            {
                pannelTf = tansf2;
                ispannel2 = true;
            }
            tansf1.gameObject.SetActive(!ispannel2);
            tansf2.gameObject.SetActive(ispannel2);
            //「どちらのパネルでも共通の処理」
            pannelTf.Find("ziyuan/jinbi_txt").GetComponent<UILabel>().text = "x" + ibox.openCoinMin;
            // The card count shown is the plain total plus the three colored totals, e.g. 10 + 2 +
            // 0 + 1 = 13.
            pannelTf.Find("ziyuan/ka_txt").GetComponent<UILabel>().text = "x" + (ibox.itemTotal+ibox.blueItemTotal+ibox.purpleItemTotal+ibox.orangeItemTotal);
            //--按钮信息
            UpdateButtons();

            // Only the visible panel's cancel button is wired here; the action buttons are wired
            // by UpdateButtons.
            UIEventListener.Get(pannelTf.Find("an_quxiao").gameObject).onClick = ButCloseClick;
            //--宝箱图片
            BoxColor color = (BoxColor)ibox.color;
            Transform bxTf = pannelTf.Find("bx");
            // All box images are hidden before the color's own image is shown, so exactly one
            // stays active.
            for (int i = 0; i < bxTf.childCount; i++)
            {
                Transform child = bxTf.GetChild(i);
                child.gameObject.SetActive(false);
            }
            bxTf.Find(color.GetBoxGoName()).gameObject.SetActive(true);
            //--色卡数量
            if (ispannel2)
            {   
                // The first positive color fills the existing ka_zy entry and each later color
                // gets a clone, in blue, purple, orange order.
                UIGrid grid = pannelTf.Find("ka_Grid").GetComponent<UIGrid>();
                Transform template = grid.transform.Find("ka_zy");
                List<string> types = new List<string>();
                List<int> nums = new List<int>();
                if (ibox.blueItemTotal > 0)
                {
                    types.Add("lan");
                    nums.Add(ibox.blueItemTotal);
                }
                if (ibox.purpleItemTotal > 0)
                {
                    types.Add("zi");
                    nums.Add(ibox.purpleItemTotal);
                }
                if (ibox.orangeItemTotal > 0)
                {
                    types.Add("cheng");
                    nums.Add(ibox.orangeItemTotal);
                }
                for (int i = 0; i < types.Count; i++)
                {
                    Transform tfnew = null;
                    if (i == 0)
                    {
                        tfnew = template;
                    }
                    else
                    {
                        tfnew = Pools.InstantiateUI(template, grid.transform);
                    }
                    tfnew.Find("zy_ka_all/ka_txt").GetComponent<UILabel>().text = "x" + nums[i];
                    tfnew.Find("zy_ka_all/bai").gameObject.SetActive(false);
                    tfnew.Find("zy_ka_all/lan").gameObject.SetActive(false);
                    tfnew.Find("zy_ka_all/zi").gameObject.SetActive(false);
                    tfnew.Find("zy_ka_all/cheng").gameObject.SetActive(false);
                    tfnew.Find("zy_ka_all/" + types[i]).gameObject.SetActive(true);
                }
                grid.Reposition();
            }

        }
        void ButCloseClick(GameObject go)
        {
            Hide();
        }

        void Update()
        {
            // Refreshes at most once per elapsed real-time second, e.g. a last refresh at 10.2 s
            // triggers again once the clock passes 11.2 s.
            if (Time.realtimeSinceStartup - timer > 1)
            {
                timer = Time.realtimeSinceStartup;
                UpdateButtons();
            }
        }
        void UpdateButtons()
        {
//----ボタンのUIの更新
            if (jiesuoTf == null)
            {
                // pannelTf must already be set; ViewDidLoad sets it before its first call.
                jiesuoTf = pannelTf.Find("jiesuo");
                lijidakai1Tf = pannelTf.Find("lijidakai1");
                lijidakai2Tf = pannelTf.Find("lijidakai2");
                lijidakai3Tf = pannelTf.Find("lijidakai3");

            }
            //----現在アンロック中の宝箱を探す
            int unlockingIndex = -1;
            // unlockingIndex ends as the first slot in state 2 whose openTime is still in the
            // future, or -1 when there is none.
            int servertime = TimeUtil.GetCurrentServerTimeSecond();
            for (int i = 0; i < user.openboxs.Count; i++)
            {
                BoxOpen box = user.openboxs[i];
                if (box.boxState == 2 && box.openTime > servertime)    //----openTime > servertime(解錠時、宝箱の開封可能時間は現在時刻からunlockTimeを足した時間になる　= 残り時間があるはず)
                {
                    unlockingIndex = i;
                    break;
                }
            }
            
            BoxOpen currentBox = user.openboxs[selectIndex];       //----現在開いている宝箱の情報
//----UIのオブジェクトのセットとすでに開封されているか判定
            jiesuoTf.gameObject.SetActive(currentBox.boxState == 1 && unlockingIndex == -1);           //現在の宝箱にロックがかかっていて、解錠中のものが無い場合
            lijidakai1Tf.gameObject.SetActive(currentBox.boxState == 2 && unlockingIndex == selectIndex && currentBox.openTime > servertime);           //現在の宝箱の解錠時間が残っている場合
            lijidakai2Tf.gameObject.SetActive(currentBox.boxState == 1 && unlockingIndex != selectIndex && unlockingIndex != -1);           //現在の宝箱にロックがかかっていて、解錠中のものがある場合
            // lijidakai3 covers a slot in state 2 whose openTime has passed; that slot can be
            // opened at no diamond cost.
            lijidakai3Tf.gameObject.SetActive(currentBox.boxState == 2 && !(currentBox.openTime > servertime));
            if (jiesuoTf.gameObject.activeSelf)
            {
                // Handlers are reassigned on every refresh. Assignment replaces the delegate
                // instead of adding to it, so repeated refreshes do not stack calls.
                UIEventListener.Get(jiesuoTf.Find("an_jiesuo_goumai").gameObject).onClick = ButtonStartOpenboxClick;
                jiesuoTf.Find("an_jiesuo_goumai/time").GetComponent<UILabel>().text = TimeUtil.GetCDTimeS(ibox.openTime);
            }
            if (lijidakai1Tf.gameObject.activeSelf)
            {
                // 残り時間(単位s, 最低値:0s)
                int restTime = (currentBox.openTime - servertime) > 0 ? currentBox.openTime - servertime : 0;
                // restTime splits into hours, minutes and seconds, e.g. 3725 s gives 1, 2 and 5.
                var hour = restTime / 60 / 60;
                var minute = (restTime / 60) % 60;
                var seconds = restTime % 60;
                string unlockTime = string.Format("{0}:{1}:{2}", hour.GetDoubleIntNumS(), minute.GetDoubleIntNumS(), seconds.GetDoubleIntNumS());
                lijidakai1Tf.Find("time").GetComponent<UILabel>().text =unlockTime;
                // The price is one diamond per started 600 s of remaining time: 1250 s gives 1250
                // / 600 = 2.08, rounded up to 3. This group is shown only while openTime is ahead,
                // so the difference is positive here.
                int diamond = Mathf.CeilToInt((currentBox.openTime - servertime) / 600f);         //----即時解放時のジュエル
                lijidakai1Tf.Find("an_jiesuo_goumai/zy_shu").GetComponent<UILabel>().text = diamond + "";
                // The price is cached on the button so ButtonOpenboxClick charges the amount
                // displayed at the last refresh.
                UIDataCachedInt.Get(lijidakai1Tf.Find("an_jiesuo_goumai").gameObject).intvalue = diamond;
                UIEventListener.Get(lijidakai1Tf.Find("an_jiesuo_goumai").gameObject).onClick = ButtonOpenboxClick;
            }
            // 「ジュエルで解放」(2つ目の)表示画面
            if (lijidakai2Tf.gameObject.activeSelf)
            {
                // While another slot is unlocking, opening this one at once costs the full unlock
                // duration, e.g. 3600 s gives 6 diamonds.
                int diamond = Mathf.CeilToInt(ibox.openTime / 600f);         //----即時解放時のジュエル
                lijidakai2Tf.Find("an_jiesuo_goumai/zy_shu").GetComponent<UILabel>().text = diamond + "";
                UIDataCachedInt.Get(lijidakai2Tf.Find("an_jiesuo_goumai").gameObject).intvalue = diamond;
                UIEventListener.Get(lijidakai2Tf.Find("an_jiesuo_goumai").gameObject).onClick = ButtonOpenboxClick;
            }
            if (lijidakai3Tf.gameObject.activeSelf)
            {
                // Zero marks the open as free, so ButtonOpenboxClick skips the balance check.
                UIDataCachedInt.Get(lijidakai3Tf.Find("an_jiesuo_goumai").gameObject).intvalue = 0;
                UIEventListener.Get(lijidakai3Tf.Find("an_jiesuo_goumai").gameObject).onClick = ButtonOpenboxClick;
            }
        }
       //---アンロックボタン押下
        void ButtonOpenboxClick(GameObject go)
        {
            // Reads the price that UpdateButtons cached on the same button object.
            int diamond = go.GetComponent<UIDataCachedInt>().intvalue;
            if (diamond > 0 && user.diamond < diamond) //アンロック時に所持ジュエル数がディ足りなかったら
            {
                Manager.ShowDiamondJump(() => {
                    UIMain.GetUIMain().OpenStore(2);
                    Hide();
                },
                () =>
                {});
                return;
            }
            BoxOpen currentBox = user.openboxs[selectIndex];
            // The item is looked up again from the slot so its color can be captured before the
            // request, for the reward animation in the callback.
            IBox ibox = ProtoItemManager.getIItem<IBox>(currentBox.itemId);
            BoxColor boxColor = (BoxColor)ibox.color;

            GTCPMessage.CreatMsg(new CSOpenBox() { player_guid = user.player_guid, box_guid = currentBox.uid },      //ジュエルで解放するボタン                                   
                                 new SCOpenBox(), true, scMsg =>
                                 {
                                     var scData = (SCOpenBox)scMsg.GetSCProtoB();
                                     string mes = string.Empty;
                                     if (ResponseCodeUtil.ResponseCodeMes(scMsg, scData.code, out mes))
                                     {
                                         Hide();
                                         UIOpenboxAnimColor.Create(scData.boxRewardList, boxColor).Show();
                                     }
                                     else
                                     {
                                         Manager.ShowNewmessage(mes);
                                     }
                                 }).SendMessage();
        }
       //---解锁按钮押下
        void ButtonStartOpenboxClick(GameObject go)
        {
            BoxOpen currentBox = user.openboxs[selectIndex];

            GTCPMessage.CreatMsg(new CSUnLockBox() { player_guid = user.player_guid, box_guid = currentBox.uid },      //----時間で解放するボタン                                   
                                 new SCUnLockBox(), true, scMsg =>
                                 {
                                     var scData = (SCUnLockBox)scMsg.GetSCProtoB();
                                     string mes = string.Empty;
                                     if (ResponseCodeUtil.ResponseCodeMes(scMsg, scData.code, out mes))
                                     {
                                         // The slot is read again inside the callback, so the
                                         // notification uses the openTime the profile holds when
                                         // the response is handled.
                                         BoxOpen currentBox2 = user.openboxs[selectIndex];
                                         IULocalNotificationUtil.Setlocalnotifi(currentBox2.openTime, LanguageUtil.GetText("解锁宝箱_通知标题"), LanguageUtil.GetText("解锁宝箱_通知内容"));
                                         Hide();
                                     }
                                     else
                                     {
                                         Manager.ShowNewmessage(mes);
                                     }
                                 }).SendMessage();
        }
    }
}
