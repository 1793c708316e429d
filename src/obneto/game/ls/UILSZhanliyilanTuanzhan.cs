/*
 * Team battle result screen. Groups from result are bucketed into teams by teamIndex, and each
 * team is sorted by score. ViewDidLoad builds the teams, sets the team rank label and trophy,
 * wires the buttons, and opens the local player's team tab. OnButtonClick moves the tab highlight
 * and calls RefreshTeam, which redraws the rows from a pool of reused units. Like and follow
 * choices are kept in two uid sets for the screen's lifetime, so they survive tab switches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using msgmodel;

namespace obneto.game.ls
{
    /// <summary>
    /// 战斗结算界面
    /// </summary>
    public class UILSZhanliyilanTuanzhan : UICtrl<UILSZhanliyilanTuanzhanInfo>
    {
        public SCBattleResult result;

        /// <summary>
        /// Holds one team per tab button.
        /// </summary>
        private Team[] _teams;
        private CSBattleResult.Group _myGroup;
        /// <summary>
        /// Starts at 0, so the first OnButtonClick resets tab 0 to its unselected look before
        /// selecting the new tab.
        /// </summary>
        private int _selectTeamIndex;

        private List<UILSZhanliyilanTuanzhanUnit> _units;
        /// <summary>
        /// Uids already liked or followed on this screen. They are passed to every row refresh so
        /// rebuilt rows keep their button states.
        /// </summary>
        private HashSet<int> _hasDianZan = new HashSet<int>();
        private HashSet<int> _hasAddFirent = new HashSet<int>();

        public static UILSZhanliyilanTuanzhan Create()
        {
            return Create<UILSZhanliyilanTuanzhan>(BattleLSScene.ui_zhanjiyilan_tuanzhan);
        }

        public override void ViewDidLoad()
        {
            _info.prefab.gameObject.SetActive(false);
            _units = new List<UILSZhanliyilanTuanzhanUnit>();

            // The number of teams equals the number of tab buttons. A group whose teamIndex is
            // past that count is dropped by AddTeam.
            _teams = new Team[_info.tabButtons.Length];
            for (int j = 0; j < _teams.Length; j++)
            {
                _teams[j] = new Team(j);
            }
            int uid = LSBattleManager.instance.groupCtrlInCtrl.uid;
            var groups = result.groups;
            for (int i = 0; i < groups.Count; i++)
            {
                CSBattleResult.Group g = groups[i];
                if (g.uid == uid)
                {
                    // Stays null if the local uid is not found. In that case the rank label and
                    // trophy are not set, and rows get no honor or like setup.
                    _myGroup = g;
                }
                AddTeam(g);
            }
            for (int i = 0; i < _teams.Length; i++)
            {
                _teams[i].SortAndAddDianzanStore();
            }

            if (_myGroup != null)
            {
                // The team index is read as the team's rank. For example, teamIndex 0 shows as "第
                // 1 名".
                int paiming = _myGroup.teamIndex + 1;
                _info.labelPaiming.text = LSData.Local("团队获得  第 {0} 名", paiming);
                UILSZhanliyilanNinde.SetJiangbei(result, _info.spriteJiangbei);
            }

            UIEventListener.Get(_info.goFanhui).onClick = delegate (GameObject go)
            {
                LSBattleManager.Leave(false);
            };
            UIEventListener.Get(_info.goZailaiyiju).onClick = delegate (GameObject go)
            {
                LSBattleManager.Leave(false);
            };

            var buttons = _info.tabButtons;
            for (int i = 0; i < buttons.Length; i++)
            {
                var button = buttons[i];
                if (i < _teams.Length)
                {
                    // Copies the loop variable so each handler captures its own tab index rather
                    // than the shared loop counter.
                    int index = i;
                    UIEventListener.Get(button).onClick = delegate(GameObject go)
                    {
                        OnButtonClick(index);
                    };
                }
                else
                {
                    button.SetActive(false);
                }
            }
            // Opens the local player's team tab when it exists, otherwise the first tab.
            if (_myGroup != null && _myGroup.teamIndex < _teams.Length)
            {
                OnButtonClick(_myGroup.teamIndex);
            }
            else
            {
                OnButtonClick(0);
            }
        }

        private Team AddTeam(CSBattleResult.Group group)
        {
            // Returns null and adds nothing when the group's team index has no matching tab.
            if (group.teamIndex < _teams.Length)
            {
                Team team = _teams[group.teamIndex];
                team.AddGroup(group);
                return team;
            }
            return null;
        }

        private void OnButtonClick(int teamIndex)
        {
            // tabButtonsBg1 is the selected look and tabButtonsBg2 the unselected one. The old tab
            // is switched back before the new one is switched on.
            if (_selectTeamIndex >= 0 && _selectTeamIndex < _info.tabButtonsBg1.Length)
            {
                _info.tabButtonsBg1[_selectTeamIndex].SetActive(false);
                _info.tabButtonsBg2[_selectTeamIndex].SetActive(true);
            }

            _selectTeamIndex = teamIndex;

            if (_selectTeamIndex >= 0 && _selectTeamIndex < _info.tabButtonsBg1.Length)
            {
                _info.tabButtonsBg1[_selectTeamIndex].SetActive(true);
                _info.tabButtonsBg2[_selectTeamIndex].SetActive(false);
            }
            RefreshTeam();
        }

        private void RefreshTeam()
        {
            int teamIndex = _selectTeamIndex;
            var scrollView = _info.gridScrollView;
            var team = _teams[teamIndex];
            var groups = team.groups;

            // Hides every pooled row first, and GetUnit then reactivates one per member. Rows left
            // over from a larger team stay hidden.
            HideUnits();
            for (int i = 0; i < groups.Count; i++)
            {
                CSBattleResult.Group g = groups[i];
                var unit = GetUnit();
                unit.gameObject.SetActive(true);
                unit.bg.SetActive(g == _myGroup);
                unit.labelName.text = g.name;
                unit.gongxian.text = LSData.ToStringFast(g.scoreCur);
                // The slider shows the member's share of the team total. For example, 300 out of
                // 1200 gives 0.25.
                unit.gongxianPercent.value = (float)g.scoreCur / team.score;
                unit.miedi.text = string.Format("{0}/{1}", g.killCount, g.beKillCount);

                SCBattleResult.PlayerBatInfo pInfo = UILSZhanliyilanNinde.GetBatInfo(result, g);
                if (!string.IsNullOrEmpty(pInfo.icon))
                {
                    unit.touxiang.spriteName = pInfo.icon;
                }

                if (_myGroup != null)
                {
                    UILSZhanliyilanNinde.SetHonorAdnDianzan(_myGroup.uid, pInfo, _info.tipWidget, _info.tipText, unit, _hasDianZan, _hasAddFirent);
                }
            }
            scrollView.Reposition();
        }

        void HideUnits()
        {
            for (int i = 0; i < _units.Count; i++)
            {
                _units[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Returns the first hidden pooled row, or clones the template next to it. The template is
        /// never added to _units, so it is not reused.
        /// </summary>
        UILSZhanliyilanTuanzhanUnit GetUnit()
        {
            for (int i = 0; i < _units.Count; i++)
            {
                if (!_units[i].gameObject.activeSelf)
                {
                    return _units[i];
                }
            }
            var prefab = _info.prefab.transform;
            var trans = prefab.InstantiateUI(prefab.parent);
            trans.gameObject.SetActive(true);
            trans.ResetLocal();
            var unit = trans.GetComponent<UILSZhanliyilanTuanzhanUnit>();
            _units.Add(unit);
            return unit;
        }

        /// <summary>
        /// Accumulates one team's groups and their total score.
        /// </summary>
        private class Team
        {
            public int index;
            public int score;
            public List<CSBattleResult.Group> groups = new List<CSBattleResult.Group>();

            public Team(int index)
            {
                this.index = index;
            }

            public void AddGroup(CSBattleResult.Group group)
            {
                groups.Add(group);
                score += group.scoreCur;
            }

            public void SortAndAddDianzanStore()
            {
                // Only sorts the members. Scores are not recomputed here.
                groups.Sort(SortGroup);
            }

            /// <summary>
            /// Sorts by scoreCur in descending order. For example, scores 50 and 80 order the 80
            /// first.
            /// </summary>
            private static int SortGroup(CSBattleResult.Group g1, CSBattleResult.Group g2)
            {
                return -(g1.scoreCur - g2.scoreCur);
            }
        }
    }
}
