/*
 * Builds the per-player result list shown after a battle from the SCBattleResult, which must be
 * assigned to result before the view loads. ViewDidLoad takes the local player's rank as their
 * 1-based position in result.groups. It fills one cloned row per group with score, kills and
 * deaths, boss-damage share and a rank badge, and it wires the leave and replay buttons. The
 * static helpers are also used by the team result screen. GetShengduan and SetJiangbei choose
 * which trophy object to show, GetBatInfo matches a group to its player info by uid, and
 * SetHonorAdnDianzan fills a row's honor icons and its follow and like buttons, which send
 * requests through SendGuanzhu and SendZan.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using obneto.game.model;
using obneto.game.tcp.pro;
using msgmodel;

namespace obneto.game.ls
{
    /// <summary>
    /// 战斗结算界面
    /// </summary>
    public class UILSZhanliyilanNinde : UICtrl<UILSZhanliyilanNindeInfo>
    {
        /// <summary>
        /// Must be set before ViewDidLoad. The order of its groups list is used as the ranking, and
        /// sBatInfo supplies each player's icon and honors.
        /// </summary>
        public SCBattleResult result;

        public static UILSZhanliyilanNinde Create()
        {
            return Create<UILSZhanliyilanNinde>(BattleLSScene.ui_zhanjiyilan_ninpaiming);
        }

        /// <summary>
        /// Uses the same controller over the boss-battle layout. The boss damage label and bar are
        /// filled only when the row prefab actually has those widgets.
        /// </summary>
        public static UILSZhanliyilanNinde CreateBoss()
        {
            return Create<UILSZhanliyilanNinde>(BattleLSScene.ui_zhandoujieshu_boss);
        }

        /// <summary>
        /// Returns 1 in guide mode. Otherwise it compares ladder levels first and uses stars only
        /// when the levels are equal. For example, last level 3 with 2 stars and current level 3
        /// with 3 stars gives 1, while current level 2 gives -1 whatever the stars.
        /// </summary>
        public static int GetShengduan(LSJiangli result)
        {
            if (LSBattleManager.curType == LSBattleType.Guide)
            {
                return 1;
            }

            ILadder ladder1, ladder2;
            // If either ladder id fails to resolve, both comparisons are skipped and the result
            // stays 0.
            ProtoItemManager.TryGetIItem(result.lastLadderShortId, out ladder1);
            ProtoItemManager.TryGetIItem(result.curLadderShortId, out ladder2);
            int shengduan = 0; //0=无变化 1=上身 -1=下身
            if (ladder1 != null && ladder2 != null)
            {
                if (ladder2.level > ladder1.level)
                {
                    shengduan = 1;
                }
                else if (ladder2.level < ladder1.level)
                {
                    shengduan = -1;
                }
                else if (result.curStar > result.lastStar)
                {
                    shengduan = 1;
                }
                else if (result.curStar < result.lastStar)
                {
                    shengduan = -1;
                }
                else
                {
                    shengduan = 0;
                }
            }
            return shengduan;
        }

        /// <summary>
        /// Survival mode has no neutral case. A mingci of 1 or lower gives 1, and any other placing
        /// gives -1.
        /// </summary>
        public static int GetShengduanChiji(SCSurvivalModeBatResult result)
        {
            if (result.mingci <= 1)
                return 1;
            return -1;
        }

        public static void SetJiangbei(LSJiangli result, GameObject[] list)
        {
            int shengduan = GetShengduan(result); //0=无变化 1=上身 -1=下身
            SetJiangbei(shengduan, list);
        }

        /// <summary>
        /// Maps the change to an index into list: -1 to 0, 0 to 1, and 1 to 2. Any negative or
        /// positive value is treated like -1 or 1.
        /// </summary>
        public static void SetJiangbei(int shengduan, GameObject[] list)
        {
            if (shengduan < 0)
            {
                shengduan = 0;
            }
            else if (shengduan > 0)
            {
                shengduan = 2;
            }
            else
            {
                shengduan = 1;
            }
            // Leaves at most one object active. If list has fewer than three entries and the index
            // falls outside it, every entry is hidden.
            for (int i = 0; i < list.Length; i++)
            {
                list[i].SetActive(i == shengduan);
            }
        }

        public override void ViewDidLoad()
        {
            int uid = LSBattleManager.instance.groupCtrlInCtrl.uid;
            // Stays -1 when the local uid is not among the groups. The label then shows -1, and no
            // row is highlighted because row ranks start at 1.
            int mingci = -1;
            // A null groups list is treated as empty, which produces no rows.
            var groups = result.groups ?? new List<CSBattleResult.Group>(0);
            for (int i = 0; i < groups.Count; i++)
            {
                if (groups[i].uid == uid)
                {
                    mingci = i + 1;
                    break;
                }
            }
            _info.labelPaiming.text = LSData.Local("您的排名  第 {0} 名", mingci);
            SetJiangbei(result, _info.jiangbei);

            UIEventListener.Get(_info.goFanhui).onClick = delegate(GameObject go)
            {
                // In guide mode, leaving also reports the end of that mission.
                if (LSBattleManager.curType == LSBattleType.Guide)
                {
                    TDGA.BeginEndMission("14-2-战斗结束");
                }
                LSBattleManager.Leave(false);
            };
            // The replay button is hidden in guide mode. Otherwise it re-enters train mode or
            // single mode, matching the current battle type.
            if (LSBattleManager.curType == LSBattleType.Guide)
            {
                _info.goZailaiyiju.SetActive(false);
            }
            else
            {
                UIEventListener.Get(_info.goZailaiyiju).onClick = delegate(GameObject go)
                {
                    if (LSBattleManager.curType == LSBattleType.Train)
                    {
                        LSBattle.EnterTrainMode();
                    }
                    else
                    {
                        LSBattle.EnterSingleMode();
                    }
                };
            }
            // The sum of every group's boss damage is the denominator for each row's share. When
            // it is zero or below, every row shows 0 to avoid dividing by it.
            int bossAllHp = 0;
            for (int i = 0; i < groups.Count; i++)
            {
                CSBattleResult.Group g = groups[i];
                bossAllHp += g.damageBossValue;
            }

            UIGrid scrollView = _info.gridScrollView;
            var prefab = _info.prefab;
            for (int i = 0; i < groups.Count; i++)
            {
                CSBattleResult.Group g = groups[i];
                SCBattleResult.PlayerBatInfo pInfo = GetBatInfo(result, g);
                int theMingci = i + 1;
                // Each row is a clone of the template placed under the grid.
                var trans = prefab.transform.InstantiateUI(scrollView.transform);
                var unit = trans.GetComponent<UILSZhanliyilanNindeUnit>();
                trans.gameObject.SetActive(true);
                XLUITools.ResetLocal(trans);
                unit.bg.SetActive(mingci == theMingci);
                unit.labelName.text = g.name;
                // These widgets are optional per layout, so each one is filled only if the prefab
                // assigns it.
                if (unit.bingli)
                    unit.bingli.text = LSData.ToStringFast(g.scoreCur);

                if (unit.miedi)
                    unit.miedi.text = string.Format("{0}/{1}", g.killCount, g.beKillCount);
                if (unit.bossLabel)
                {
                    if (bossAllHp <= 0)
                    {
                        unit.bossLabel.text = "0%";
                    }
                    else
                    {
                        // For example, 30 damage out of 120 gives (int)(100f * 30 / 120) = 25.
                        unit.bossLabel.text = LSData.ToStringPercentFast((int) (100f * g.damageBossValue/bossAllHp));
                    }
                }
                if (unit.bossSprite)
                {
                    if (bossAllHp <= 0)
                    {
                        unit.bossSprite.width = 0;
                    }
                    else
                    {
                        // Integer arithmetic truncates the width. For example, 194 * 30 / 120 =
                        // 5820 / 120 = 48.
                        unit.bossSprite.width = 194 * g.damageBossValue / bossAllHp;
                    }
                }

                // Ranks 1 to 3 get their own badge background and use the num3up label. Lower
                // ranks use the plain num3 label with no badge.
                if (i <= 2)
                {
                    unit.numbg0.SetActive(i == 0);
                    unit.numbg1.SetActive(i == 1);
                    unit.numbg2.SetActive(i == 2);
                    unit.num3.gameObject.SetActive(false);
                    unit.num3up.gameObject.SetActive(true);
                    unit.num3up.text = LSData.ToStringFast(theMingci);
                }
                else
                {
                    unit.numbg0.SetActive(false);
                    unit.numbg1.SetActive(false);
                    unit.numbg2.SetActive(false);
                    unit.num3up.gameObject.SetActive(false);
                    unit.num3.gameObject.SetActive(true);
                    unit.num3.text = LSData.ToStringFast(theMingci);
                }

                // A row without a matching PlayerBatInfo keeps the template avatar and gets no
                // honor, follow or like setup.
                if (pInfo != null)
                {
                    if (!string.IsNullOrEmpty(pInfo.icon))
                    {
                        unit.touxiang.spriteName = pInfo.icon;
                    }

                    // No uid sets are passed here, so like state is not remembered and the like
                    // button always starts off for other players.
                    SetHonorAdnDianzan(uid, pInfo, _info.tipWidget, _info.tipText, unit);
                }
            }
            // The template is hidden only after all clones are made, so it does not show up as an
            // extra row.
            prefab.gameObject.SetActive(false);
            scrollView.Reposition();
        }

        /// <summary>
        /// Reuses the first inactive child of the template's parent, or clones the template when
        /// none is free. The template is itself a child there, so once hidden it can be handed out
        /// as a slot.
        /// </summary>
        public static Transform GetHonorTrans(UILSZhanliyilanNindeUnit unit)
        {
            var prefab = unit.chengjiuPrefab.transform;
            var parent = prefab.parent;
            for (int i = 0; i < parent.childCount; i++)
            {
                var child = parent.GetChild(i);
                if (!child.gameObject.activeSelf)
                {
                    return child;
                }
            }
            return prefab.InstantiateUI(parent);
        }

        /// <summary>
        /// Hides every honor slot, the template included. It must run before a fill so that slots
        /// from an earlier fill become free for GetHonorTrans.
        /// </summary>
        public static void HideHonorTrans(UILSZhanliyilanNindeUnit unit)
        {
            var prefab = unit.chengjiuPrefab.transform;
            var parent = prefab.parent;
            for (int i = 0; i < parent.childCount; i++)
            {
                var child = parent.GetChild(i);
                child.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Rebuilds one row's honor icons and its follow and like buttons from pInfo. The optional
        /// sets record uids already liked or followed, so a caller that rebuilds rows can keep
        /// those states.
        /// </summary>
        public static void SetHonorAdnDianzan(int myUid, SCBattleResult.PlayerBatInfo pInfo, UIWidget tipWidget, UILabel tipText, UILSZhanliyilanNindeUnit unit, HashSet<int> hasDianzan = null, HashSet<int> hasAddFirend = null)
        {
            HideHonorTrans(unit);
            for (int j = 0; j < pInfo.honorRewardData.Count; j++)
            {
                var info = pInfo.honorRewardData[j];
                var honorId = info.shortId;
                IBattleHonor iHonor = ProtoItemManager.getIItem<IBattleHonor>(honorId);
                // Honor ids with no config entry are skipped and do not use a slot.
                if (iHonor == null)
                {
                    continue;
                }
                var honorTrans = GetHonorTrans(unit);
                honorTrans.ResetLocal();
                honorTrans.gameObject.SetActive(true);
                honorTrans.GetComponent<UISprite>().spriteName = iHonor.icon;
                // Assigning onPress replaces any handler left on a reused slot. Each press or
                // release passes its state to ShowTip with this honor's description.
                UIEventListener.Get(honorTrans.gameObject).onPress = delegate (GameObject go, bool isPress)
                {
                    UILSZhandoujieshu.ShowTip(isPress, tipWidget, LSData.Local(iHonor.description), honorTrans, tipText);
                };
            }
            unit.chengjiuGrid.Reposition();
            // All four button states start hidden, so the local player's own row shows none of
            // them.
            unit.guanzhuOff.SetActive(false);
            unit.guanzhuOn.SetActive(false);
            unit.zanOff.SetActive(false);
            unit.zanOn.SetActive(false);

            if (myUid != pInfo.uid)
            {
                // Shows as already followed if the player is a friend in the profile or their uid
                // is in the caller's set.
                if (HasFriend(pInfo.guid) || (hasAddFirend != null && hasAddFirend.Contains(pInfo.uid)))
                {
                    unit.guanzhuOn.SetActive(true);
                }
                else
                {
                    unit.guanzhuOff.SetActive(true);
                    // Clicking sends the follow request and flips the button to on at once,
                    // without waiting for a reply, then records the uid.
                    UIEventListener.Get(unit.guanzhuOff).onClick = delegate (GameObject go)
                    {
                        SendGuanzhu(pInfo.guid);
                        unit.guanzhuOff.SetActive(false);
                        unit.guanzhuOn.SetActive(true);
                        if (hasAddFirend != null)
                        {
                            hasAddFirend.Add(pInfo.uid);
                        }
                    };
                }
                // The liked state comes only from the set. With no set, the button always starts
                // as not liked.
                if (hasDianzan == null || !hasDianzan.Contains(pInfo.uid))
                {
                    unit.zanOff.SetActive(true);
                    UIEventListener.Get(unit.zanOff).onClick = delegate (GameObject go)
                    {
                        SendZan(pInfo.guid);
                        unit.zanOff.SetActive(false);
                        unit.zanOn.SetActive(true);
                        if (hasDianzan != null)
                        {
                            hasDianzan.Add(pInfo.uid);
                        }
                    };
                }
                else
                {
                    unit.zanOn.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Returns false when there is no profile or the guid is zero or negative. Otherwise it
        /// checks the profile's friend list by the guid cast to unsigned.
        /// </summary>
        public static bool HasFriend(long guid)
        {
            var profile = UserManager.GetUserProfile();
            if (profile == null || guid <= 0)
            {
                return false;
            }
            return profile.GetPFriendsItem((ulong)guid) != null;
        }

        /// <summary>
        /// Does nothing without a profile or with a guid of zero or below. Otherwise it sends a
        /// CSLike naming the local player and the target.
        /// </summary>
        static void SendZan(long guid)
        {
            var userProfile = UserManager.GetUserProfile();
            if (userProfile == null || guid <= 0)
            {
                return;
            }

            LSMessage.Send<SCLike>(new CSLike
            {
                player_guid = userProfile.player_guid,
                targetguid = (ulong) guid,
            });
        }

        /// <summary>
        /// Uses the same guards as SendZan, then sends a CSFollow request for the target guid.
        /// </summary>
        static void SendGuanzhu(long guid)
        {
            var userProfile = UserManager.GetUserProfile();
            if (userProfile == null || guid <= 0)
            {
                return;
            }
            
            LSMessage.Send<SCFollow>(new CSFollow
            {
                player_guid = userProfile.player_guid,
                follow_guid = (ulong) guid,
            });
        }

        /// <summary>
        /// Linear search of sBatInfo by uid. Returns the first match, or null when none is found.
        /// </summary>
        public static SCBattleResult.PlayerBatInfo GetBatInfo(SCBattleResult result, CSBattleResult.Group group)
        {
            for (int i = 0; i < result.sBatInfo.Count; i++)
            {
                SCBattleResult.PlayerBatInfo pInfo = result.sBatInfo[i];
                if (pInfo.uid == group.uid)
                {
                    return pInfo;
                }
            }
            return null;
        }
    }
}
