/*
 * Mail panel that lists the player's mails newest first, with a detail pane for the opened mail
 * and buttons to claim, claim all, delete one, and delete finished mails. The opened mail's uid is
 * stored in a GameobjBundlePitem on the detail pane. List rows are cached per uid in cachedTrans,
 * so each row's labels and click handler are set only once. Each server call builds a request and
 * response pair with GTCPMessage, and on success copies the returned states into the user profile
 * and redraws. Opening a mail schedules a read request one frame later, and its answer redraws the
 * list.
 */
using obneto.game.tcp.pro;
using System;
using System.Collections.Generic;
using System.Collections;
namespace obneto.game
{
    using msgmodel;
    using UnityEngine;
    /// <summary>
    /// 邮件类
    /// </summary>
    public class UIMail : MainView
    {
        /// <summary>
        /// 邮件缓存
        /// </summary>
        private Dictionary<ulong, Transform> cachedTrans;
        /// <summary>
        /// Shown when the profile has mails; nomailGo is shown when it has none.
        /// </summary>
        private GameObject havemailGo;
        private GameObject nomailGo;
        /// <summary>
        /// Detail pane for the opened mail; its GameobjBundlePitem uid is the target of the claim
        /// and delete buttons.
        /// </summary>
        private Transform mailOpened;
       
        #region OVERRIDE_FUNCTION

        /// <summary>
        /// 创建界面初始完毕
        /// </summary>
        public override void MVFinishInit()
        {
            // Called once from CreatMainView before any show, so the node lookups and button
            // bindings happen a single time.
            base.MVFinishInit();

            isShowUserinfo = false;
            isShowBackbutton = true;
            isGrid = false;
            _title = "邮 件";
            cachedTrans = new Dictionary<ulong, Transform>();
            havemailGo = Find("center/anim_center/havemail").gameObject;
            nomailGo = Find("center/anim_center/nomail").gameObject;
            mailOpened = havemailGo.transform.Find("neirong");
            UIEventListener.Get(havemailGo.transform.Find("anniu_lingqu").gameObject,true).onClick = ButtonReceiveRewardClick;
            UIEventListener.Get(havemailGo.transform.Find("anniu_shanchu").gameObject, true).onClick = ButtonDeleteClick;
            UIEventListener.Get(havemailGo.transform.Find("anniu_shanchuyidu").gameObject, true).onClick = ButtonDeleteReadedClick;
            UIEventListener.Get(havemailGo.transform.Find("anniu_quanling").gameObject, true).onClick = ButtonReceiveRewardAllClick;
        }

        /// <summary>
        /// 显示创建界面
        /// </summary>
        public override void DoMVShow()
        {
            base.DoMVShow();
            // Each show rebuilds the list with repositioning, so rows follow the current sort
            // order.
            UpdateScrollview(true);
        }

        #endregion
        #region PUBLIC_VOID

        /// <summary>
        /// 刷新邮件领取修改
        /// </summary>
        public void UpdateScrollview(bool isReposition = true)
        {
            List<Mail> mails = user.mails;
            nomailGo.SetActive(mails.Count == 0);
            havemailGo.SetActive(mails.Count > 0);
            // An empty list shows only nomail and stops here. Otherwise the list is sorted in
            // place by descending sendTime (times 5, 9, 7 become 9, 7, 5), so mails[0] is the
            // newest, which other methods rely on.
            if (mails.Count == 0) return;

            //排序
            mails.Sort((Mail x, Mail y) => { return -x.sendTime.CompareTo(y.sendTime); });

            // The detail pane falls back to the newest mail when nothing has been opened yet, or
            // when the opened uid is no longer in the profile, such as after a delete.
            bool isHaveOpen = false;
            if (mailOpened.GetComponent<GameobjBundlePitem>() == null)
            {
                isHaveOpen = true;
            }
            else
            {
                ulong uid = mailOpened.GetComponent<GameobjBundlePitem>().pitemuid;
                Mail detailMail = user.GetPMailsItem(uid);
                if (detailMail == null)
                    isHaveOpen = true;
            }
            if (isHaveOpen)
                UpdateMaildetail(mails[0]);
            Transform scrollview = havemailGo.transform.Find("scrollview");
            UIGrid gird = scrollview.Find("scrollview/grid").GetComponent<UIGrid>();
            Transform template = scrollview.Find("scrollview/grid/item");

            // After the fallback above, the pane always carries a GameobjBundlePitem, and this uid
            // marks which row gets the select highlight.
            ulong selectID = mailOpened.GetComponent<GameobjBundlePitem>().pitemuid;
            for (int i = 0; i < mails.Count; i++) {
                Mail item = mails[i];
                Transform temp;
                // GetTrans returns true only for a newly created row. Title, uid tag, date and
                // click handler are set only then, while the highlight and read icons refresh on
                // every pass.
                bool isAddBtnCallback = GetTrans(item.uid, template, gird, isReposition, out temp);
                temp.gameObject.SetActive(true);
                temp.Find("select").gameObject.SetActive(item.uid == selectID);
                if (isAddBtnCallback)
                {
                    string itemName = item.name;
                    // TYPE_RAW mails store a language key rather than display text.
                    if (item.type == MailType.TYPE_RAW)
                    {
                        itemName = LanguageUtil.GetText(item.name);
                    }
                    temp.Find("title").GetComponent<UILabel>().text = itemName;
                    temp.gameObject.AddComponent<GameobjBundlePitem>().pitemuid = item.uid;
                    System.DateTime dt = TimeUtil.GetDataTime(item.sendTime);
                    temp.Find("date").GetComponent<UILabel>().text = string.Format("{0}/{1}/{2}", dt.Year, dt.Month, dt.Day);
                    // Hour and minute go through GetDoubleIntNumS, while the date parts above are
                    // printed without padding.
                    temp.Find("time").GetComponent<UILabel>().text = string.Format("{0}:{1}", NumberUtil.GetDoubleIntNumS(dt.Hour), NumberUtil.GetDoubleIntNumS(dt.Minute));
                    UIEventListener.Get(temp.gameObject, true).onClick = ButtonReadClick;
                }
                UpdateHasRead(item, temp);
            }
            // The template row stays in the grid as the clone source, so it is hidden after each
            // rebuild.
            template.gameObject.SetActive(false);
            // Reposition lays the grid out again and scrolls back to the start; the read-state
            // redraws pass false so the view does not jump.
            if (isReposition)
            {
                gird.Reposition();
                scrollview.Find("scrollview").gameObject.GetComponent<UIScrollView>().ResetPosition();
            }
        }
        #endregion
        #region Button CLICK
        /// <summary>
        /// Reads the uid tag set when the row was created.
        /// </summary>
        private void ButtonReadClick(GameObject go)
        {
            ulong keyuid = go.GetComponent<GameobjBundlePitem>().pitemuid;
            Mail mail = user.GetPMailsItem(keyuid);
            UpdateMaildetail(mail);
        }
        private void UpdateTop()
        {
        }
        /// <summary>
        /// 更新详细邮件内容
        /// </summary>
        /// <param name="mail"></param>
        private void UpdateMaildetail(Mail mail)
        { 
            // The coroutine yields once before doing anything, so the read request goes out a
            // frame later. The pane's uid tag below is updated right away.
            Scheduler.StartCoroutin(_readMail(mail));
            if (mailOpened.GetComponent<GameobjBundlePitem>() == null)
            {
                mailOpened.gameObject.AddComponent<GameobjBundlePitem>().pitemuid = mail.uid;
            }
            else
            {
                mailOpened.GetComponent<GameobjBundlePitem>().pitemuid=mail.uid;
            }
            // With rewards, the claim button shows until they are claimed and the claimed marker
            // shows after. With no rewards, both are hidden.
            bool isHaveRewards = mail.rewards != null && mail.rewards.Count > 0;
            //领取按钮
            havemailGo.transform.Find("anniu_lingqu").gameObject.SetActive(isHaveRewards && mail.stat!=Mail.MailStat.ReceiveReward);
            havemailGo.transform.Find("anniu_yilingqu").gameObject.SetActive(isHaveRewards && mail.stat == Mail.MailStat.ReceiveReward);

            string name = mail.name;
            string content = mail.content;
            if (mail.type == MailType.TYPE_RAW)
            {
                name = LanguageUtil.GetText(mail.name);
                content = LanguageUtil.GetText(mail.content);
            }
            mailOpened.Find("title").GetComponent<UILabel>().text = name;
            mailOpened.Find("content").GetComponent<UILabel>().text = content;
            //附件
            int maxRewards = mail.rewards.Count <= 3 ? mail.rewards.Count : 3;
            for (int i = 0; i < 3; i++)
            {
                Transform temp = mailOpened.Find(string.Format("fujian/icon{0}", i));
                temp.gameObject.SetActive(false);
                if (i < maxRewards)
                {
                    var item = mail.rewards[i];
                    temp.gameObject.SetActive(true);
                    InitRewardIconNum(temp, item);
                }
            }
        }
        /// <summary>
        /// The new icon shows only for Unread. Read and ReceiveReward both show the old icon.
        /// </summary>
        private void UpdateHasRead(Mail mail, Transform trans)
        {
            trans.Find("iconnew").gameObject.SetActive(mail.stat == Mail.MailStat.Unread);
            trans.Find("iconold").gameObject.SetActive(mail.stat != Mail.MailStat.Unread);
        }
        /// <summary>
        /// Deletes only the opened mail.
        /// </summary>
        private void ButtonDeleteClick(GameObject go)
        {
            CSMailDelet cS = new CSMailDelet();
            cS.player_guid = user.player_guid;
            cS.maiUids.Add(mailOpened.GetComponent<GameobjBundlePitem>().pitemuid);
            SendDeleteMsg(cS);

        }
        private void ButtonDeleteReadedClick(GameObject go)
        {
            List<ulong> deletelist = new List<ulong>();
            for (int i = 0; i < user.mails.Count; i++)
            {
                Mail mail = user.mails[i];
                // Since && binds tighter than ||, a mail is picked when it has no rewards and is
                // Read, or has rewards that are claimed. Unread mails and mails with unclaimed
                // rewards are kept.
                if (IsListNull(mail.rewards) && mail.stat == Mail.MailStat.Read || !IsListNull(mail.rewards) && mail.stat == Mail.MailStat.ReceiveReward)
                {
                    deletelist.Add(mail.uid);
                }
            }
            CSMailDelet cS = new CSMailDelet();
            cS.player_guid = user.player_guid;
            cS.maiUids.AddRange(deletelist);

            SendDeleteMsg(cS);
        }
        /// <summary>
        /// On success, each requested uid whose cached row is active has its row destroyed, its
        /// cache entry removed and its profile mail deleted. The pane then shows the newest mail
        /// and the list is rebuilt. On failure the server message is shown.
        /// </summary>
        private void SendDeleteMsg(CSMailDelet csPB)
        {
            GTCPMessage.CreatMsg(csPB, new SCMailDelet(),true, scMsg =>
            {//消息回调
                SCMailDelet sc = ((SCMailDelet)scMsg.GetSCProtoB());
                string msg = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, sc.code, out msg))//成功
                {
                    Transform scrollview = havemailGo.transform.Find("scrollview");
                    UIGrid gird = scrollview.Find("scrollview/grid").GetComponent<UIGrid>();
                    for (int i = 0; i < csPB.maiUids.Count; i++)
                    {
                        var item = csPB.maiUids[i];
                        if (cachedTrans[item].gameObject.activeSelf)
                        {
                            cachedTrans[item].gameObject.SetActive(false);
                            UnityEngine.Object.Destroy(cachedTrans[item].gameObject);
                            cachedTrans.Remove(item);
                            user.DeletPItem(UserProfile.Mails_Type, item);
                        }
                    }
                    // user.mails[0] is the newest mail, because UpdateScrollview sorted the list
                    // in place.
                    if (user.mails.Count > 0)
                    {
                        UpdateMaildetail(user.mails[0]);
                    }
                    UpdateScrollview(true);
                }
                else//消息Error
                {
                    Manager.ShowNewmessage(msg);
                }
            }).SendMessage();
        }
        /// <summary>
        /// Claims rewards of the opened mail only. The local user read from UserManager shadows the
        /// field.
        /// </summary>
        private void ButtonReceiveRewardClick(GameObject go)
        {
            CSMailReceiveReward cs = new CSMailReceiveReward();
            UserProfile user = UserManager.GetUserProfile();
            cs.player_guid = user.player_guid;
            ulong uid = mailOpened.GetComponent<GameobjBundlePitem>().pitemuid;
            cs.maiUids.Add(uid);

            GTCPMessage.CreatMsg(cs, new SCMailReceiveReward(),true, scMsg =>
            {//消息回调
                SCMailReceiveReward sc = ((SCMailReceiveReward)scMsg.GetSCProtoB());
                string msg = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, sc.code, out msg))//成功
                {
                    // Returned states are copied onto the profile mails. Redrawing the pane flips
                    // the claim and claimed buttons.
                    if (sc.result != null)
                    {
                        for (int i = 0; i < sc.result.array.Count; i++)
                        {
                            Mail item = sc.result.array[i];
                            Mail initItem = user.GetPMailsItem(item.uid);
                            initItem.stat = item.stat;
                        }
                    }
                    UpdateMaildetail(user.GetPMailsItem(uid));
                }
             }).SendMessage();
        }
        /// <summary>
        /// Collects every mail that has rewards not yet claimed.
        /// </summary>
        private void ButtonReceiveRewardAllClick(GameObject go)
        {
            CSMailReceiveReward csPB = new CSMailReceiveReward();
            csPB.player_guid = user.player_guid;
            for (int i = 0; i < user.mails.Count; i++)
            {
                Mail item = user.mails[i];
                if (!IsListNull(item.rewards) && item.stat != Mail.MailStat.ReceiveReward)
                {
                    csPB.maiUids.Add(item.uid);
                }
            }
            GTCPMessage.CreatMsg(csPB, new SCMailReceiveReward(),true, scMsg =>
            {
                SCMailReceiveReward sc = ((SCMailReceiveReward)scMsg.GetSCProtoB());
                string msg = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, sc.code, out msg))//成功
                {
                    if (sc.result != null)
                    {
                        // The opened mail's uid, so the detail pane is redrawn only if that mail
                        // is among the results.
                        ulong uid = mailOpened.gameObject.GetComponent<GameobjBundlePitem>().pitemuid;
                        for (int i = 0; i < sc.result.array.Count; i++)
                        {
                            Mail item = sc.result.array[i];
                            Mail initItem = user.GetPMailsItem(item.uid);
                            initItem.stat = item.stat;
                            Transform temp;
                            // Passes no template or grid, so it relies on each returned uid
                            // already having a cached row; a null grid also skips reparenting.
                            GetTrans(item.uid, null, null,true, out temp);
                            UpdateHasRead(initItem, temp);
                            if (uid==item.uid)
                            {
                                UpdateMaildetail(initItem);
                            }
                           
                        }
                        UpdateTop();
                    }
                }
                else
                {
                    // A failed claim-all is only logged, with no message shown to the player.
                    Debug.LogError("邮件领取附件失败");
                }
            }).SendMessage();
        }
        #endregion
        #region tool
        /// <summary>
        /// Box rewards clear the box node and rebuild it through TopResoures. Other rewards set the
        /// itemicon sprite, and item rewards also show a colour card under item_di. The count label
        /// reads "x" plus GetNumSWithK of the amount.
        /// </summary>
        public static void InitRewardIconNum(Transform tempTran,Reward reward)
        {
            Transform boxTran = tempTran.Find("box");
            boxTran.gameObject.SetActive(reward.type == RewardType.RewardBox);
            bool isItem = reward.type == RewardType.RewardItem;
            tempTran.Find("item_di").gameObject.SetActive(isItem);
            if (isItem)
                reward.GetShowColorCard(tempTran.Find("item_di")).gameObject.SetActive(true);
            tempTran.Find("itemicon").gameObject.SetActive(reward.type != RewardType.RewardBox);
            NGUITools.DestroyChildren(boxTran);
            if (reward.type != RewardType.RewardBox)
            {
                tempTran.Find("itemicon").GetComponent<UISprite>().spriteName = TopResoures.GetIconStr(reward, tempTran.Find("itemicon").GetComponent<UISprite>());
            }
            else
            {
                TopResoures.GetIconStr(reward,null, boxTran);
            }
            tempTran.Find("shu").GetComponent<UILabel>().text = "x" + NumberUtil.GetNumSWithK(reward.num);
        }
        /// <summary>
        /// The first time a uid is seen, a row is cloned from the template under the grid and true
        /// is returned. Detaching and reattaching makes the row the last child, so rows follow the
        /// order of the calls, newest first, before Reposition.
        /// </summary>
        private bool GetTrans(ulong uid,Transform item,UIGrid grid,bool isReposition,out Transform trans) {
            bool isAddBtnCallback = false;
            if (!cachedTrans.ContainsKey(uid))
            {
                cachedTrans.Add(uid, Pools.InstantiateUI(item,grid.transform));
                isAddBtnCallback = true;
            }
            trans= cachedTrans[uid];
            if (grid != null&&isReposition)
            {
                trans.parent = null;
                trans.parent = grid.transform;
                
            }
            return isAddBtnCallback;
        }
        #endregion
        #region NO_USED_NOW
        /// <summary>
        /// 关闭面板回调
        /// </summary>
        /// <param name="go"></param>
        public void ButtonCloseClick(GameObject go)
        {
        }

        /// <summary>
        /// 读全部邮件
        /// </summary>
        IEnumerator _readAllMails()
        {
            // Waits one frame, then requests read state for every unread mail in one message.
            yield return null;
            CSReadMail csPB = new CSReadMail();
            csPB.player_guid = UserManager.GetUserProfile().player_guid;
            for (int i = 0; i < user.mails.Count; i++)
            {
                Mail item = user.mails[i];
                if (item.stat == Mail.MailStat.Unread)
                {
                    csPB.uids.Add(item.uid);
                }
            }
            SendReadMail(csPB);
        }

        /// <summary>
        /// An unread mail gets a read request, and the list redraws when the answer arrives. An
        /// already read mail redraws the list right away without repositioning, and SendReadMail
        /// then sends nothing.
        /// </summary>
        IEnumerator _readMail(Mail mail)
        {
            yield return null;
            CSReadMail csPB = new CSReadMail();
            csPB.player_guid = UserManager.GetUserProfile().player_guid;
            if (mail.stat == Mail.MailStat.Unread)
            { 
                csPB.uids.Add(mail.uid);
            }
            else
            {
                UpdateScrollview(false);
            }
            SendReadMail(csPB);
        }

        private void SendReadMail(CSReadMail csPB)
        {
            // An empty uid list sends no request.
            if (csPB.uids.Count <= 0)
                return;
            GTCPMessage.CreatMsg(csPB, new SCReadMail(),true, scMsg =>
            {
                // Copies the returned states onto the profile mails, and redraws the list whether
                // or not the call succeeded.
                UserProfile user = UserManager.GetUserProfile();
                SCReadMail sc = ((SCReadMail)scMsg.GetSCProtoB());
                string msg = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, sc.code, out msg))//成功
                {
                    if (sc.result != null)
                    {
                        for (int i = 0; i < sc.result.array.Count; i++)
                        {
                            Mail item = sc.result.array[i];
                            Mail initItem = user.GetPMailsItem(item.uid);
                            initItem.stat = item.stat;
                        }
                    }
                }
                else
                {
                    Debug.LogError("邮件读取失败");
                }
                UpdateScrollview(false);
            }).SendMessage();
        }
        /// <summary>
        /// Treats null and empty the same, so a mail with either counts as having no rewards.
        /// </summary>
        private static bool IsListNull(IList list)
        {
            if (null == list) return true;
            if (list.Count == 0) return true;
            return false;
        }
        
        #endregion
    }
}
