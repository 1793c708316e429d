/*
 * Builds the revive panel that works on a group's lineups. It lists the group's kings and units,
 * switches between lineups with tabs, and lets the player fill the king slot and the unit slots of
 * the active lineup. Every edit goes to GroupLineup first, and is sent with
 * UIUnitsSelect.SendServerInBattle only when GroupLineup reports a change and a user profile
 * exists. The views are refreshed only after a change. The revive button sends the active lineup's
 * king and units through LSBattleManager.SendRevive and then hides the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lockstep;
using PathologicalGames;
using UnityEngine;

namespace obneto.game.ls
{
    public class UILSSiwang2 : UICtrl<UILSSiwang2Info>
    {
        public GroupCtrl src;
        public string attackerName;

        private GroupLineup _groupLineup;
        private List<Lineup> _lineups;
        /// <summary>
        /// Read from GroupLineup on every use, so a tab switch takes effect everywhere at once.
        /// </summary>
        private int _lineupIndex { get { return _groupLineup.lineupIndex;} }
        /// <summary>
        /// Unit slot that the next unit click fills; OnIUnitClick moves it forward.
        /// </summary>
        private int _curSelectIndex;
        private SpawnPool _pool;

        public static UILSSiwang2 Create()
        {
            return Create<UILSSiwang2>(BattleLSScene.ui_siwang2);
        }

        public override void ViewDidLoad()
        {
            _groupLineup = src.lineup;
            _lineups = _groupLineup.lineups;
            // Models are pooled under uisiwangPool; setHeroPrefab spawns and despawns through this
            // pool.
            _pool = _info.uisiwangPool.AddComponent<SpawnPool>();
            _info.labelName.text = attackerName;
            _info.gridName.RepositionEnable();
            _info.labelFen.text = LSData.ToStringFast(src.scoreMax);
            _info.gridFen.RepositionEnable();
            List<IKingLv> kings = _groupLineup.iKingLvListSort;
            List<IUnitLv> units = _groupLineup.iUnitLvListSort;
            FillList(_info.kingGrid, _info.kingPrefab, kings, OnIKingClick);
            FillList(_info.unitGrid, _info.unitPrefab, units, OnIUnitClick);

            GameObject[] unitButtonList = _info.unitButtonList;
            for (var i = 0; i < unitButtonList.Length; i++)
            {
                // The index is copied per loop pass so that each lambda keeps its own slot number.
                var index = i;
                UIEventListener.Get(unitButtonList[i]).onPress = (go, select) =>
                {
                    // Fires on press down; release events are ignored.
                    if (select)
                    {
                        OnSelectChange(index);
                    }
                };
            }

            UIEventListener.Get(_info.buttonFuhuo).onClick = OnFuhuoClick;

            for (var i = 0; i < _info.tabButtons.Length; i++)
            {
                var index = i;
                UIEventListener.Get(_info.tabButtons[i]).onPress = (go, select) =>
                {
                    if (select)
                    {
                        OnTabClick(index, false);
                    }
                };
            }
            // Highlights slot 0. The tab call passes init = true so that the views fill even when
            // the stored lineup index does not change.
            OnSelectChange(0);
            OnTabClick(_lineupIndex, true);
            if (LSBattleManager.curType == LSBattleType.Guide || LSBattleManager.curType == LSBattleType.LocalGuide)
            {
                StartCoroutine(DoGuide());
            }
        }

        /// <summary>
        /// Turns on only the object whose index equals the icon's color. With 4 objects and color
        /// 2, only index 2 is active; a color outside the range turns all of them off.
        /// </summary>
        private static void SetColor(ISmallIconName iUnit, GameObject[] colors)
        {
            for (var i = 0; i < colors.Length; i++)
            {
                colors[i].SetActiveIfNot(iUnit.color == i);
            }
        }

        /// <summary>
        /// Waits until the panel animation stops playing, then starts the extended guide once per
        /// scene, using hasGuideSiwang as the flag.
        /// </summary>
        private IEnumerator DoGuide()
        {
            while (_info.anim.isPlaying)
            {
                yield return null;
            }

            var scene = Manager.GetScene<BattleLSScene>();
            if (scene && !scene.hasGuideSiwang)
            {
                LSBattleGuide.instance.StartExtendGuide(LSBattleGuide.GuideType.弹出战斗死亡界面);
                scene.hasGuideSiwang = true;
            }
        }

        /// <summary>
        /// Fills a grid from a list. The prefab itself becomes the first entry, each further entry
        /// is cloned under the prefab's parent, and an empty list just hides the prefab. Each entry
        /// keeps its item in userData, which is what the callback receives.
        /// </summary>
        private void FillList<T>(UIGrid grid, UILSSiwang2Unit prefab, List<T> iUnits, Action<object> callback)
            where T : ISmallIconName
        {
            if (iUnits.Count == 0)
            {
                prefab.gameObject.SetActive(false);
                return;
            }

            // The level format is localized once, outside the loop.
            var levelStr = LSData.Local("等级 {0}");
            for (int i = 0; i < iUnits.Count; i++)
            {
                T iKing = iUnits[i];
                UILSSiwang2Unit unitInfo;
                if (i == 0)
                {
                    unitInfo = prefab;
                }
                else
                {
                    var trans = Pools.InstantiateUI(prefab.transform);
                    trans.ResetParent(prefab.transform.parent);
                    unitInfo = trans.GetComponent<UILSSiwang2Unit>();
                }

                unitInfo.level.text = string.Format(levelStr, iKing.levelStr);
                unitInfo.icon.spriteName = iKing.smallIcon;
                unitInfo.userData = iKing;
                unitInfo.SetCallback(callback);
                if (LSBattleManager.curType == LSBattleType.Guide || LSBattleManager.curType == LSBattleType.LocalGuide)
                {
                    // Guide steps find list entries by a name built from the item id.
                    unitInfo.guideButton.guideName = "列表_" + iKing.id;
                }
                SetColor(iKing, unitInfo.colorGoes);
            }

            grid.Reposition();
        }

        private void OnSelectChange(int i)
        {
            _curSelectIndex = i;
            // Moves the highlight sprite onto the chosen slot's sprite, using world positions.
            _info.unitSpriteSelect.transform.position =
                _info.unitSpriteList[i].transform.position;
        }

        private void OnFuhuoClick(GameObject go)
        {
            // Revives with whatever lineup is active right now, including edits made on this
            // panel.
            var lineup = _lineups[_lineupIndex];
            LSBattleManager.instance.SendRevive(src, false, lineup.iKingLv, lineup.iUnitsLv);
            Hide();
        }

        private void OnIKingClick(object obj)
        {
            // Exceptions are logged, not rethrown, so a bad click does not break the UI event
            // chain.
            try
            {
                var iking = (IKingLv) obj;
                var chagne = SetLineupKingChange(_lineupIndex, iking);
                if (chagne)
                {
                    RefreshKing();
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        private void OnIUnitClick(object obj)
        {
            try
            {
                var iunit = (IUnitLv) obj;
                var chagne = SetLineupUnitChange(_lineupIndex, _curSelectIndex, iunit);
                if (chagne)
                {
                    RefreshUnit(_curSelectIndex);
                }

                // The cursor advances to the next slot even when nothing changed, wrapping around.
                // With 3 slots, slot 2 moves to slot 0.
                _curSelectIndex = (_curSelectIndex + 1) % _info.unitSpriteList.Length;
                OnSelectChange(_curSelectIndex);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        private void OnTabClick(int i, bool init)
        {
            try
            {
                var changed = SetLineupSelectChange(i);
                // When the tab did change, or on first load, every slot is redrawn and the
                // selected tab alone gets the select colors.
                if (changed || init)
                {
                    RefreshAll();
                    var bgs = _info.tabBgs;
                    var labels = _info.tabLabels;
                    for (int j = 0; j < bgs.Length; j++)
                    {
                        if (i == j)
                        {
                            bgs[j].color = _info.tabBgSelectColor;
                            labels[j].color = _info.tabLabelSelectColor;
                        }
                        else
                        {
                            bgs[j].color = _info.tabBgUnselectColor;
                            labels[j].color = _info.tabLabelUnselectColor;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        void RefreshAll()
        {
            RefreshKing();
            // Redraws every slot listed in unitSpriteList, so the lineup needs at least that many
            // units.
            for (int i = 0; i < _info.unitSpriteList.Length; i++)
            {
                RefreshUnit(i);
            }
        }

        private void RefreshKing()
        {
            var kingInfo = _groupLineup.lineups[_lineupIndex].iKingLv;
            _info.kingSprite.spriteName = kingInfo.smallIcon;
            setHeroPrefab(_info.kingPos, kingInfo);
            SetColor(kingInfo, _info.kingColors);
        }

        private void RefreshUnit(int index)
        {
            var unitInfos = _groupLineup.lineups[_lineupIndex].iUnitsLv;
            _info.unitSpriteList[index].spriteName = unitInfos[index].smallIcon;
            setHeroPrefab(_info.unitPosList[index], unitInfos[index]);
            SetColor(unitInfos[index], _info.unitColors[index].colors);
            _info.unitSpaces[index].text = LSData.ToStringFast(unitInfos[index].iUnit.space);
        }

        /// <summary>
        /// Replaces the model under a slot. It despawns the first child if there is one, then
        /// spawns the asset for the group's skin and tints it with the group color. If the spawn
        /// returns nothing, the slot stays empty.
        /// </summary>
        private void setHeroPrefab(Transform parent, ISmallIconName unit)
        {
            if (parent.childCount > 0)
            {
                Pools.Despawn<HeroFields>(_pool, parent.GetChild(0).GetComponent<HeroFields>());
            }

            var assetName = unit.GetAssetName(this.src.iSkin);
            var go = Pools.Spawn<HeroFields>(_pool, assetName);
            if (go)
            {
                go.transform.ResetParent(parent);
                go.colorInUI = this.src.GetColor();
            }
        }

        private bool SetLineupSelectChange(int index)
        {
            // The wrappers below all follow one rule: GroupLineup decides whether anything
            // changed, and only a real change is sent while a user profile exists.
            var changed = _groupLineup.SetLineupSelectChange(index);
            if (changed && UserManager.GetUserProfile() != null)
            {
                UIUnitsSelect.SendServerInBattle(index, null, null);
            }
            return changed;
        }

        private bool SetLineupKingChange(int lineupIndex, IKingLv kinglv)
        {
            var changed = _groupLineup.SetLineupKingChagne(lineupIndex, kinglv);
            if (changed && UserManager.GetUserProfile() != null)
            {
                // The king is sent as slot 0 of the active lineup.
                UIUnitsSelect.SendServerInBattle(_groupLineup.lineupIndex, 0, kinglv.iKing.shortId);
            }
            return changed;
        }

        private bool SetLineupUnitChange(int lineupIndex, int unitIndex, IUnitLv unitlv)
        {
            var changed = _groupLineup.SetLineupUnitChange(lineupIndex, unitIndex, unitlv);
            if (changed && UserManager.GetUserProfile() != null)
            {
                // Units are sent one slot up from their index, so unit 0 goes out as slot 1, after
                // the king's slot 0.
                UIUnitsSelect.SendServerInBattle(_groupLineup.lineupIndex, unitIndex + 1, unitlv.iUnit.shortId);
            }
            return changed;
        }
    }
}
