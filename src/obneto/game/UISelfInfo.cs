/*
 * Runs the player profile screen, whose three panels (info, battle record and achievement) are
 * switched by a top tab bar. MVFinishInit finds the three panel objects, wires the tabs and
 * buttons, and then fills all three panels once from the user profile. DoMVShow resets the
 * selection to the first tab and refreshes only the info panel, which shows the fields the edit
 * dialog changes. A second tab bar inside the battle panel switches between a per-season solo
 * ranking list, built on first use, and a team list. Submitting the description sends an edit
 * request, and the text is stored in the profile only after a successful reply.
 */
using UnityEngine;
using System.Collections.Generic;
using msgmodel;
using obneto.game;
using System;
using obneto.game.tcp.pro;
using obneto.game.model;
using obneto.game.ls;

namespace obneto.game
{
    public class UISelfInfo : MainView
    {
        /// <summary>
        /// Starts at -1, so the first UpdateCenter call acts whatever index it receives.
        /// </summary>
        private int _lastType = -1;

        public UISelfInfo()
        {

        }

        /// <summary>
        /// The panel objects must be found before InitButtons and InitInfos, because both
        /// dereference xinxi and zhanji.
        /// </summary>
        public override void MVFinishInit()
        {
            base.MVFinishInit();
            isShowUserinfo = false;
            isShowBackbutton = true;
            isGrid = false;
            _title = "玩家信息";

            xinxi = Find("center/anim_center/xinxi").gameObject;
            zhanji = Find("center/anim_center/zhanji").gameObject;
            chengjiu = Find("center/anim_center/chengjiu").gameObject;

            InitButtons();
            InitInfos();
        }

        /// <summary>
        /// Selects tab 0 and refreshes the info panel on every show. The battle and achievement
        /// panels keep the content they got at init.
        /// </summary>
        public override void DoMVShow()
        {
            base.DoMVShow();
            uiToptag.SetSelectIndex(0);
            UpdateInfoLable();
        }

        private void InitInfos()
        {
            UpdateInfoLable();
            UpdateBattleLable();
            UpdateTaskLable();
        }
        /// <summary>
        /// uiToptag routes the top tab index into UpdateCenter; battleSessiontag routes index 0
        /// (solo) or 1 (team) into UpdateBattlerecordSessionScroll.
        /// </summary>
        UITag uiToptag;
        UITag battleSessiontag;

        private void InitButtons()
        {
            List<GameObject> toptagList = new List<GameObject>();
            toptagList.Add(Find("center/anim_center/toptag/anniu_xinxi").gameObject);
            toptagList.Add(Find("center/anim_center/toptag/anniu_zhanji").gameObject);
            toptagList.Add(Find("center/anim_center/toptag/anniu_chengjiu").gameObject);
            // The selected index passed to the callback follows the order of toptagList.
            uiToptag = UITag.CreatTag(toptagList, new Color32(210, 210, 210, 155), new Color32(84, 20, 28, 255), new Color32(255, 255, 255, 60), new Color32(254, 207, 28, 255), null, null, 0, delegate(int selectIndex)
            {
                UpdateCenter(selectIndex);
            });

            List<GameObject> battleSessionList = new List<GameObject>();
            battleSessionList.Add(zhanji.transform.Find("tag_zhanji/anniu_saiji_geren").gameObject);
            battleSessionList.Add(zhanji.transform.Find("tag_zhanji/anniu_saiji_tuandui").gameObject);
            battleSessiontag = UITag.CreatTag(battleSessionList, new Color32(210, 210, 210, 79), new Color32(210, 210, 210, 255), new Color32(229, 203, 187, 40), new Color32(229, 203, 187, 100), null, null, 0, delegate(int selectIndex)
            {
                UpdateBattlerecordSessionScroll(selectIndex);
            });

            UIEventListener.Get(xinxi.transform.Find("an_bianji").gameObject).onClick = ButtonEditClick;
            // UpdateDescrption runs when the description input is submitted.
            EventDelegate.Set(xinxi.transform.Find("jieshao").GetComponent<UIInput>().onSubmit, UpdateDescrption);
            UIEventListener.Get(xinxi.transform.Find("duanweibutn").gameObject).onClick = ButtonLadderyulanClick;

        }


        private void ButtonLadderyulanClick(GameObject go)
        {
            UILadderDescription.Create().Show();
        }

        /// <summary>
        /// GetSexIcon falls back to the male icon for unknown sex values.
        /// </summary>
        private void UpdateHeader()
        {
            xinxi.transform.Find("touxiang").GetComponent<UISprite>().spriteName = user.header;
            xinxi.transform.Find("touxiang/xingbie").GetComponent<UISprite>().spriteName = UISelfInfoEdit.GetSexIcon(user.sex);
        }

        /// <summary>
        /// The info panel and the top-left area are refreshed as soon as the edit dialog starts its
        /// hide animation, so confirmed changes show at once.
        /// </summary>
        void ButtonEditClick(GameObject go)
        {
            UISelfInfoEdit ui = UISelfInfoEdit.Create();
            ui.onAnimHideStart = UpdateInfoLable;
            ui.onAnimHideStart += UIMain.UpdateTopLeft;
            ui.onAnimHideStart += UpdateInfoLable;
            ui.Show();
        }

        /// <summary>
        /// Switches panels only when the index differs from _lastType, so re-selecting the current
        /// tab does nothing.
        /// </summary>
        void UpdateCenter(int type)
        {
            if (_lastType != type)
            {
                xinxi.SetActive(type == Type_Info); ;
                zhanji.SetActive(type == Type_Battleinfo);
                chengjiu.SetActive(type == Type_Task);
                UpdateActiveStat(type);
                _lastType = type;
            }
        }

        void UpdateActiveStat(int type)
        {
            xinxi.SetActive(type == Type_Info); ;
            zhanji.SetActive(type == Type_Task);
            chengjiu.SetActive(type == Type_Battleinfo);
        }

        /// <summary>
        /// Empty or null text leaves the current location label unchanged.
        /// </summary>
        void UpdateLocationText(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                xinxi.transform.Find("dingwei/txt").GetComponent<UILabel>().text = text;
            }
        }

        const int Type_Info = 0;
        const int Type_Task = 1;
        const int Type_Battleinfo = 2;
        const int Type_Photo = 3;

        GameObject xinxi;
        GameObject zhanji;
        GameObject chengjiu;



        /// <summary>
        /// 任务
        /// </summary>
        void UpdateTaskLable()
        {
            // Each user task is shown by way of its definition's requireTask. Tasks with no
            // definition, no requireTask or an unknown requireTask are skipped.
            var tasks = user.tasks;
            UIGrid taskGrid = chengjiu.transform.Find("scrollview/scrollview/grid").GetComponent<UIGrid>();
            Transform item = taskGrid.transform.Find("item");
            for (int i = 0; i < tasks.Count; i++)
            {
                Task task = tasks[i];
                ITask totalTask = ProtoItemManager.getIItem<ITask>(task.itemId);
                if (totalTask == null)
                {
                    Debug.Log("task.itemId 不存在" + task.itemId);
                    continue;
                }
                if (string.IsNullOrEmpty(totalTask.requireTask))
                {
                    continue;
                }
                ITask showTask = ProtoItemManager.getIItem<ITask>(totalTask.requireTask);
                if (showTask == null)
                {
                    continue;
                }
                // Clones the template row into the grid; the template itself is hidden after the
                // loop.
                Transform child = Pools.InstantiateUI(item, taskGrid.transform);

                child.gameObject.SetActive(true);
                child.Find("name").GetComponent<UILabel>().text = LanguageUtil.GetText(showTask.name);
                child.Find("icon").GetComponent<UISprite>().spriteName = showTask.icon;
                // Turns on stars 1 to level; for example, level 3 shows star1 to star3 and leaves
                // the other slots as they are in the template.
                for (int j = 1; j <= showTask.level; j++)
                {
                    child.Find("star/star" + j).gameObject.SetActive(true);
                }
                child.Find("star").GetComponent<UIGrid>().Reposition();
            }
            // Hiding the template after all the clones are made keeps it from appearing as an
            // extra row.
            item.gameObject.SetActive(false);
            taskGrid.Reposition();
        }

        void UpdateBattleLable()
        {
            Transform zjTransform = zhanji.transform;
            ILadder ladder = ProtoItemManager.getIItem<ILadder>(user.ladderId);
            // Layout 7 draws no stars, so starNum is left at 0.
            LadderInfoLogic.InitLadderLabel(zjTransform.Find("duanweitext/duanwei").gameObject, ladder, 7);


            // Integer percentage rounded down, for example 7 wins in 9 games gives 700 / 9 = 77.
            // Zero games gives 0 instead of a divide-by-zero.
            int winPre = user.pvpTimes == 0 ? 0 : user.pvpWins * 100 / user.pvpTimes;
            zjTransform.Find("duizhantext/duizhannum").GetComponent<UILabel>().text =
                string.Format("{0}({1}:{2}%)", user.pvpTimes, LanguageUtil.GetText("胜率"), winPre);

            zjTransform.Find("guanjuntext/guanjunnum").GetComponent<UILabel>().text = string.Format("{0}", user.pvpChampions);
            zjTransform.Find("zongmieditext/zongmiedinum").GetComponent<UILabel>().text = string.Format("{0}", user.pvpKilledUsers);
            zjTransform.Find("zongbinglitext/zongbinglinum").GetComponent<UILabel>().text = string.Format("{0}", user.pvpAccPoints);


            // Shows the highest ladder the user has reached, again without stars.
            ILadder ladderHighest = ProtoItemManager.getIItem<ILadder>(user.ladderHighestId);
            LadderInfoLogic.InitLadderLabel(zjTransform.Find("teamduanweitext/teamduanwei").gameObject, ladderHighest, 7);

            // When the most-used unit id has no definition, the localized "无" text is shown
            // instead of a name.
            IUnit ig = ProtoItemManager.getIItem<IUnit>(user.usualSoldierId);

            if (ig != null)
            {
                zjTransform.Find("zuiaibingtext/zuiaibingzhong").GetComponent<UILabel>().text = string.Format("{0}", LanguageUtil.GetText(ig.name));
            }
            else
            {
                zjTransform.Find("zuiaibingtext/zuiaibingzhong").GetComponent<UILabel>().text = string.Format("{0}", LanguageUtil.GetText("无"));
            }

            zjTransform.Find("lianguantext/lianguannum").GetComponent<UILabel>().text = string.Format("{0}", user.maxPvpStraightNum);
            zjTransform.Find("zuigaomieditext/zuigaomiedinum").GetComponent<UILabel>().text = string.Format("{0}", user.maxPvpKilledUsers);
            zjTransform.Find("zuigaobinglitext/zuigaobinglinum").GetComponent<UILabel>().text = string.Format("{0}", user.maxPvpPoints);


            zjTransform.Find("taoshachangcitext/taoshanum").GetComponent<UILabel>().text = string.Format("{0}", user.survivalModeTimes);
            zjTransform.Find("chijichangcitext/chijinum").GetComponent<UILabel>().text = string.Format("{0}", user.eatChickenTimes);

            // Starts the inner tab area on the solo season list (index 0).
            UpdateBattlerecordSessionScroll(0);
        }

        /// <summary>
        /// Both stay null until the first call to UpdateBattlerecordSessionScroll, and they double
        /// as the "already built" flag.
        /// </summary>
        Transform battleAloneRecordSessionScroll = null;
        Transform battleTeamRecordSessionScroll = null;

        /// <summary>
        /// 战斗记录
        /// </summary>
        /// <param name="index"></param>
        void UpdateBattlerecordSessionScroll(int index)
        {
            Transform zjTransform = zhanji.transform;
            // The lists are built only once. Later calls only toggle which scroll view is visible,
            // so changes to the season data after that are not shown.
            if (battleTeamRecordSessionScroll == null || battleAloneRecordSessionScroll == null)
            {
                battleAloneRecordSessionScroll = zjTransform.Find("scrollview_geren");

                UIGrid grid = battleAloneRecordSessionScroll.Find("scrollview/grid").GetComponent<UIGrid>();
                Transform item = battleAloneRecordSessionScroll.Find("scrollview/grid/item");
                List<HistorySeason> seasons = user.seasons;
                // Sorts in place by descending uid, so that for example uids 1, 3, 2 are listed as
                // 3, 2, 1.
                seasons.Sort((x, y) => -x.uid.CompareTo(y.uid));
                for (int i = 0; i < seasons.Count; i++)
                {
                    Transform child = Pools.InstantiateUI(item, grid.transform);

                    HistorySeason session = seasons[i];
                    ILadder ladderSeason = ProtoItemManager.getIItem<ILadder>(session.ladderId);

                    // Layout 6 shows stars plus an "adds" label, which carries the localized
                    // season caption formatted with the season uid.
                    LadderInfoLogic.InitLadderLabel(child.gameObject, ladderSeason, 6, session.ladderStar, null, LanguageUtil.GetFormatText("第{0}赛季", new string[] { session.uid + string.Empty }));

                    child.gameObject.SetActive(true);
                }
                item.gameObject.SetActive(false);
                grid.Reposition();
                battleAloneRecordSessionScroll.Find("scrollview").gameObject.GetComponent<UIScrollView>().ResetPosition();

                // The team list gets no rows here; only its template is hidden and the view reset.
                battleTeamRecordSessionScroll = zjTransform.Find("scrollview_tuanzhan");
                grid = battleTeamRecordSessionScroll.Find("scrollview/grid").GetComponent<UIGrid>();
                item = battleTeamRecordSessionScroll.Find("scrollview/grid/item");
                item.gameObject.SetActive(false);
                grid.Reposition();
                battleTeamRecordSessionScroll.Find("scrollview").gameObject.GetComponent<UIScrollView>().ResetPosition();
            }
            // Index 0 shows the solo list and index 1 the team list; any other value hides both.
            battleTeamRecordSessionScroll.gameObject.SetActive(index == 1);
            battleAloneRecordSessionScroll.gameObject.SetActive(index == 0);
        }

        /// <summary>
        /// 信息
        /// </summary>
        void UpdateInfoLable()
        {
            // Refreshes avatar, name, country, counters, description and current ladder.
            UpdateHeader();
            var bg = xinxi.transform;

            bg.Find("name").GetComponent<UILabel>().text = user.name;
            bg.Find("dingwei/icon").GetComponent<IUCountryIcon>().CountryId = user.country;

            UpdateNums();

            // An empty description leaves whatever the input already shows.
            if (!string.IsNullOrEmpty(user.description))
            {
                bg.Find("jieshao").GetComponent<UIInput>().value = user.description;
                bg.Find("jieshao").GetComponent<UILabel>().text = user.description;
            }

            ILadder la = ProtoItemManager.getIItem<ILadder>(user.ladderId);
            // Layout 2 shows the current ladder with user.ladderStar filled stars.
            LadderInfoLogic.InitLadderLabel(bg.Find("duanwei/ziyou/duanwei").gameObject, la, 2, user.ladderStar);
        }

        void UpdateNums()
        {
            var bg = xinxi.transform;
            // Appending string.Empty turns the numeric counters into text.
            bg.Find("zan/shu").GetComponent<UILabel>().text = user.likesNum + string.Empty;
            bg.Find("guanzhu/shu").GetComponent<UILabel>().text = user.followsNum + string.Empty;
            bg.Find("fensi/shu").GetComponent<UILabel>().text = user.fansNum + string.Empty;
        }

        /// <summary>
        /// Handles a submitted description. A filtered word restores the stored text and shows a
        /// notice; an unchanged text sends nothing; otherwise the text goes to the server.
        /// </summary>
        void UpdateDescrption()
        {
            var bg = xinxi.transform;
            // Reads the label, which holds the text as displayed, rather than UIInput.value.
            string newDscp = bg.Find("jieshao").GetComponent<UILabel>().text;
            if (TextFiltra.IsIillegalS(newDscp))
            {
                bg.Find("jieshao").GetComponent<UIInput>().value = user.description;
                bg.Find("jieshao").GetComponent<UILabel>().text = user.description;

                Manager.ShowNewmessage(LanguageUtil.GetText("屏蔽字库_提示语"));
                return;
            }
            if (newDscp != null && string.Equals(user.description, newDscp))
            {
                return;
            }
            // Only description is set, so this EditInfo carries no other profile field.
            EditInfo t = new EditInfo();
            t.description = newDscp;
            GTCPMessage.CreatMsg(new CSEditInfo() { player_guid = user.player_guid, info = t }, new SCEditInfo(), true, delegate(GTCPMessage scMsg)
            {
                SCEditInfo scm = (SCEditInfo)scMsg.GetSCProtoB();
                string msgString = string.Empty;
                // On failure only an error is logged. The input keeps the new text while
                // user.description keeps the old one.
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, scm.code, out msgString))
                {
                    user.description = newDscp;
                }
                else
                {
                    Debug.LogError("改签名失败");
                }
            }).SendMessage();
        }

        /// <summary>
        /// Returns to the first panel on hide, so the next show starts there.
        /// </summary>
        public override void DoMVHide()
        {
            UpdateCenter(0);
        }

    }
}
