/*
 * A team's list of groups, its color and its score. The score is the sum of the groups' scoreCur
 * and is recomputed on every add or remove, or when UpdateScore is called. Teams sort by higher
 * score first, with ties broken by lower id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace obneto.game.ls {
    public class Team: IComparable<Team> {
        private List<GroupCtrl> _groups = new List<GroupCtrl>();
        private int _scoreCur = 0;
        private int _id;
        private Color _color;

        public Team(int id) {
            _id = id;
            _color = LSData.GetTeamColor(id);
        }
        public int scoreCur {
            get {
                return _scoreCur;
            }
        }
        public Color color {
            get {
                return _color;
            }
        }

        /// <summary>
        /// 成员数
        /// </summary>
        public int num { get; set; }
        /// <summary>
        /// 百分比
        /// </summary>
        public float percent { get; set; }

        public List<GroupCtrl> groups {
            get {
                return _groups;
            }
        }

        public void AddGroup(GroupCtrl group) {
            _groups.Add(group);
            UpdateScore();
        }

        public void RemoveGroup(GroupCtrl group) {
            // When the group is not in the list, List.Remove removes nothing, but the score is
            // still recomputed.
            _groups.Remove(group);
            UpdateScore();
        }

        /// <summary>
        /// The sum reflects group scores only as of this call; later changes in a group are not
        /// picked up until it runs again.
        /// </summary>
        public int UpdateScore() {
            _scoreCur = 0;
            for (int i = 0; i < _groups.Count; i++) {
                _scoreCur += _groups[i].scoreCur;
            }
            return _scoreCur;
        }

        public int CompareTo(Team other) {
            // Negating the difference puts higher scores first: 30 against 20 gives -10, so the
            // 30-point team sorts ahead.
            int ret = -(_scoreCur - other._scoreCur);
            if (0 == ret) {
                // On equal scores the lower id comes first.
                return _id - other._id;
            }
            else {
                return ret;
            }
        }
    }
}
