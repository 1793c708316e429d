/*
 * Shows a purchase dialog for one store box entry and sends the buy request. Create stores the
 * IBoxList and the close-button flag, which ViewDidLoad then reads to pick one of two panels, fill
 * the labels, the box image and the per-color card grid, and wire both panels' buttons.
 * ButtonBuyboxClick checks the player's diamonds or gold against the entry and sends
 * CSOpenBoxlist. On success it passes the returned rewards and the box color to UIOpenboxAnimColor
 * and hides this dialog. A gold box is free once the server time has reached the profile's
 * freeStoreBoxTime.
 */
using UnityEngine;
using ProtoBuf;
using obneto.game.model;
using obneto.game.tcp.pro;
using msgmodel;
using System.Collections.Generic;

namespace obneto.game
{
    public class UIBuyStorebox : UICtrl
    {
        IBoxList iboxlist;
        UILabel butTxt;
        UISprite butIcon;
        /// <summary>
        /// When true, the dialog shows a close button instead of the buy button, and the title
        /// shows only the localized box name without the extra prefix text.
        /// </summary>
        bool showClosebut = false;

        /// <summary>
        /// boxlist must be non-null because ViewDidLoad reads it unconditionally. The Android back
        /// key is routed to the same close handler as the buttons.
        /// </summary>
        public static UIBuyStorebox Create(IBoxList boxlist, bool showCloseBut = false)
        {
            UIBuyStorebox uictrl = UICtrl.Create<UIBuyStorebox>(MainUI.ui_store_buybox);
            uictrl.touchSideRemoveSelf = true;
            uictrl.iboxlist = boxlist;
            uictrl.showClosebut = showCloseBut;

            uictrl.doAndroidKeyEscape = ()=> { uictrl.ButtonCloseClick(null); };
            return uictrl;
        }

        public override void ViewDidLoad()
        {
            UserProfile user = UserManager.GetUserProfile();
            string pannelName1 = "anim/pannel1";
            string pannelName2 = "anim/pannel2";
            Transform tansf1 = Find(pannelName1);
            Transform tansf2 = Find(pannelName2);
            Transform pannelTf = tansf1;
            bool ispannel2 = false;
            // The second panel, the one with the card grid, is used as soon as any colored card
            // count is positive. Otherwise the plain first panel is shown and the other is hidden.
            if (iboxlist.blueChipNum > 0 || iboxlist.orangeChipNum > 0 || iboxlist.purpleChipNum > 0)
            {
                pannelTf = tansf2;
                ispannel2 = true;
            }
            tansf1.gameObject.SetActive(!ispannel2);
            tansf2.gameObject.SetActive(ispannel2);
            if (showClosebut)
            {
                pannelTf.Find("biaoti").GetComponent<UILabel>().text = LanguageUtil.GetText(iboxlist.name);
            }

            else
            {
                pannelTf.Find("biaoti").GetComponent<UILabel>().text = LanguageUtil.GetText("购买") + LanguageUtil.GetText(iboxlist.name);
            }
            
            butTxt = pannelTf.Find("an_goumai/shu").GetComponent<UILabel>();
            butIcon = pannelTf.Find("an_goumai/ziyuan").GetComponent<UISprite>();
            butIcon.gameObject.SetActive(true);
            // type 1 is priced in diamonds and type 0 in gold. For any other type, the label and
            // sprite are left as they were, with only the icon switched on.
            if (iboxlist.type == 1)
            {
                butIcon.spriteName = TopResoures.GetIconStr(RewardType.RewardDiamond);
                butTxt.text = iboxlist.diamond + "";
            }
            else if (iboxlist.type == 0)
            {
                butIcon.spriteName = TopResoures.GetIconStr(RewardType.RewardGold);
                // The box is free when freeStoreBoxTime is at or before the current server time,
                // e.g. 1000 <= 1200. In that case the currency icon is hidden and localized text
                // replaces the gold price.
                if (user.freeStoreBoxTime <= TimeUtil.GetCurrentServerTimeSecond())
                {
                    butIcon.gameObject.SetActive(false);
                    butTxt.text = LanguageUtil.GetText("免费") + "  ";
                }
                else
                {
                    butTxt.text = iboxlist.coin + "";
                }
            }
            pannelTf.Find("ziyuan/jinbi_txt").GetComponent<UILabel>().text = iboxlist.coinNum + "";
            pannelTf.Find("ziyuan/ka_txt").GetComponent<UILabel>().text = iboxlist.chipNum + "";
            BoxColor color = (BoxColor)iboxlist.color;
            // Only the matching box image is switched on; the other children of bx are not touched
            // here.
            pannelTf.Find("bx/" + color.GetBoxGoName()).gameObject.SetActive(true);
            if (ispannel2)
            {
                // The prefab's single ka_zy entry is reused for the first color and cloned for
                // each further one, in blue, purple, orange order. For blue 2 and orange 3, the
                // template shows lan x2 and one clone shows cheng x3.
                UIGrid grid = pannelTf.Find("ka_Grid").GetComponent<UIGrid>();
                Transform template = grid.transform.Find("ka_zy");
                List<string> types = new List<string>();
                List<int> nums = new List<int>();
                if (iboxlist.blueChipNum > 0)
                {
                    types.Add("lan");
                    nums.Add(iboxlist.blueChipNum);
                }
                if (iboxlist.purpleChipNum > 0)
                {
                    types.Add("zi");
                    nums.Add(iboxlist.purpleChipNum);
                }
                if (iboxlist.orangeChipNum > 0)
                {
                    types.Add("cheng");
                    nums.Add(iboxlist.orangeChipNum);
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
                    // All four color markers are hidden first and then only this entry's color is
                    // shown, so a clone of the template starts from a known state.
                    tfnew.Find("zy_ka_all/" + types[i]).gameObject.SetActive(true);
                }
                grid.Reposition();
            }
            // Buttons are wired on both panels, whichever one is visible, so the same handlers
            // serve either layout.
            tansf1.Find("an_goumai").gameObject.SetActive(!showClosebut);
            tansf1.Find("an_guanbi").gameObject.SetActive(showClosebut);
            UIEventListener.Get(tansf1.Find("an_goumai").gameObject).onClick = ButtonBuyboxClick;
            UIEventListener.Get(tansf1.Find("an_quxiao").gameObject).onClick = ButtonCloseClick;

            UIEventListener.Get(tansf1.Find("an_guanbi").gameObject).onClick = ButtonCloseClick;
           
            tansf2.Find("an_goumai").gameObject.SetActive(!showClosebut);
            tansf2.Find("an_guanbi").gameObject.SetActive(showClosebut);
            UIEventListener.Get(tansf2.Find("an_goumai").gameObject).onClick = ButtonBuyboxClick;
            UIEventListener.Get(tansf2.Find("an_guanbi").gameObject).onClick = ButtonCloseClick;
            UIEventListener.Get(tansf2.Find("an_quxiao").gameObject).onClick = ButtonCloseClick;
        }
        void ButtonCloseClick(GameObject go)
        {
            Hide();
        }
        void ButtonBuyboxClick(GameObject go)
        {
            UserProfile user = UserManager.GetUserProfile();
            // A diamond box the player cannot afford opens the diamond prompt instead. Its confirm
            // action opens store tab 2 and hides this dialog; its cancel action does nothing.
            if (iboxlist.type == 1 && user.diamond < iboxlist.diamond)
            {
                Manager.ShowDiamondJump(() => {
                    UIMain.GetUIMain().OpenStore(2);
                    Hide();
                }, 
                () =>
                { });
                return;
            }
            // Gold is checked only when the free time has not been reached, so a free box is never
            // blocked by a low balance.
            if (user.freeStoreBoxTime > TimeUtil.GetCurrentServerTimeSecond() && iboxlist.type == 0 && user.gold < iboxlist.coin)
            {
                Manager.ShowNewmessage(LanguageUtil.GetText("没有足够的金币"));
                return;
            }
            // This is computed before sending, so the callback knows whether this purchase was the
            // free one even if the profile changes before the response arrives.
            bool isFreebox = (user.freeStoreBoxTime <= TimeUtil.GetCurrentServerTimeSecond() && iboxlist.type == 0);
            GTCPMessage.CreatMsg(new CSOpenBoxlist() { player_guid = user.player_guid, boxlistId = iboxlist.shortId },
                                 new SCOpenBoxlist(), true, scMsg =>
                                 {
                                     var scData = (SCOpenBoxlist)scMsg.GetSCProtoB();
                                     string mes = string.Empty;
                                     // ResponseCodeMes decides success from the response code and
                                     // fills mes, which is shown as a message on failure.
                                     if (ResponseCodeUtil.ResponseCodeMes(scMsg, scData.code, out mes))
                                     {
                                         if (isFreebox)
                                         {
                                             // Schedules a local notification at the
                                             // freeStoreBoxTime the profile holds when the
                                             // response is handled.
                                             IULocalNotificationUtil.Setlocalnotifi(user.freeStoreBoxTime, LanguageUtil.GetText("免费宝箱_通知标题"), LanguageUtil.GetText("免费宝箱_通知内容"));
                                         }
                                         UIOpenboxAnimColor.Create(scData.boxRewardList, (BoxColor)iboxlist.color).Show();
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
