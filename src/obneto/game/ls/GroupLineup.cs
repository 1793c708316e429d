/*
 * Builds the player's squad lineups from a group-create command and tracks which lineup is
 * currently selected. The constructor first maps every king id and soldier id to a level-bearing
 * entry in two dictionaries, then resolves each lineup's king and soldier ids through them, so
 * lineups share those entries and any unknown id becomes a null slot. Refresh copies the selected
 * lineup, its king and its unit list into the *Cur fields, and the methods that change the index
 * or a king call it afterward. Sorted lists for display are built lazily from the dictionaries,
 * and a static helper computes a level-scaled value with FixedMath.
 */
using System.Collections.Generic;
using obneto.game.tcp.pro;
using obneto.game.model;

namespace obneto.game.ls {

    /// <summary>
    /// 小队阵型
    /// </summary>
    public class GroupLineup {

        // 所有界王及等级
        private Dictionary<IKing, IKingLv> _iKingLvDict;
        // 所有战士及等级
        private Dictionary<IUnit, IUnitLv> _iUnitLvDict;

        // 阵型列表
        private List<Lineup> _lineups;
        // 队型下标
        private int _lineupIndex;

        // 当前选择的队型
        private Lineup _linupCur;
        // 当前队型的界王
        private IKingLv _kingCur;
        // 当前队型的战士单位列表
        private List<IUnitLv> _unitsCur;

        // 按权重的(品质, 等级)排序的战士单位列表
        private List<IUnitLv> _iUnitLvListSort;
        // 按权重的(品质, 等级)排序的界王列表
        private List<IKingLv> _iKingLvListSort;
        /// <summary>
        /// 第一次构造队型
        /// </summary>
        /// <param name="param"></param>
        public GroupLineup(msgmodel.CommandGroupCreate param) {
            // The dictionaries must exist before the loop below, because each lineup looks up its
            // king and soldiers in them.
            _iKingLvDict = CollectKing(param.kingList, param.kingListLv);
            _iUnitLvDict = CollectUnit(param.soldierList, param.soldierListLv);
            // 阵型初始化
            List<msgmodel.BatGroup> bat_group = param.bat_group;
            int len = bat_group.Count;
            _lineups = new List<Lineup>(len);
            for (int i = 0; i < len; i++) {
                msgmodel.BatGroup group = bat_group[i];
                Lineup lineup = new Lineup();
                _lineups.Add(lineup);
                // 当前Lineup的innking和unitsLv
                IKing iKing = ProtoItemManager.getIItem<IKing>(group.kingId);
                // GetIKingLv gives null when the id resolves to nothing or was not in kingList, so
                // a lineup's king can be null.
                lineup.iKingLv = GetIKingLv(iKing);
                int len2 = group.soldierId.Count;
                lineup.iUnitsLv = new List<IUnitLv>(len2);
                for (int j = 0; j < len2; j++) {
                    // Each soldier id fills one slot in order, so a lineup has exactly as many
                    // slots as its soldierId list, including null slots for unknown ids.
                    IUnit iUnit = ProtoItemManager.getIItem<IUnit>(group.soldierId[j]);
                    lineup.iUnitsLv.Add(GetIUnitLv(iUnit));
                }
            }
            // curGroupIndex is used without a range check; Refresh indexes _lineups with it, so it
            // must lie between 0 and the bat_group count minus one, or the List indexer throws.
            _lineupIndex = param.curGroupIndex;
            Refresh();
        }
        /// <summary>
        /// 当前队型下标
        /// </summary>
        public int lineupIndex { 
            get {
                return _lineupIndex;
            }  
        }
        /// <summary>
        /// 所有队形的列表
        /// </summary>
        public List<Lineup> lineups {
            get {
                return _lineups;
            }
        }
        /// <summary>
        /// 拿IKing对应的KingLv，可能为null
        /// </summary>
        /// <param name="iKing"></param>
        /// <returns></returns>
        private IKingLv GetIKingLv(IKing iKing) {
            IKingLv kingLv;
            // Both a null item and an item missing from the dictionary produce null, so callers
            // store null instead of failing.
            if (null != iKing && _iKingLvDict.TryGetValue(iKing, out kingLv)) {
                return kingLv;
            }
            return null;
        }
        /// <summary>
        /// 拿IUnit对应的UnitLv, 可能为null
        /// </summary>
        /// <param name="iUnit"></param>
        /// <returns></returns>
        private IUnitLv GetIUnitLv(IUnit iUnit) {
            IUnitLv unitLv;
            if (null != iUnit && _iUnitLvDict.TryGetValue(iUnit, out unitLv)) {
                return unitLv;
            }
            return null;
        }
        /// <summary>
        /// 收集Unit
        /// </summary>
        /// <param name="list"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        private Dictionary<IUnit, IUnitLv> CollectUnit(List<int> list, List<int> level) {
            // Ids and levels are paired by position: with ids [a, b, c] and levels [3, 5], a gets
            // level 3, b gets 5, and c is logged as an error and left out. An id that resolves to
            // null is also logged and skipped, and a repeated id overwrites its earlier entry, so
            // its last level wins.
            int len = list.Count;
            Dictionary<IUnit, IUnitLv> dict = new Dictionary<IUnit, IUnitLv>(len);
            for (int i = 0; i < len; i++) {
                IUnit unit = ProtoItemManager.getIItem<IUnit>(list[i]);
                if (null != unit && i < level.Count) {
                    dict[unit] = new IUnitLv(unit, level[i]);
                }
                else {
                    Debugger.LogError("CommandGroupCreate param error. unit index = " + i + ", max = " + level.Count);
                }
            }
            return dict;
        }
        /// <summary>
        /// 收集King
        /// </summary>
        /// <param name="list"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        private Dictionary<IKing, IKingLv> CollectKing(List<int> list, List<int> level) {
            // Uses the same positional pairing, logging and last-one-wins rule as CollectUnit,
            // applied to kings.
            int len = list.Count;
            Dictionary<IKing, IKingLv> dict = new Dictionary<IKing, IKingLv>(len);
            for (int i = 0; i < len; i++) {
                IKing king = ProtoItemManager.getIItem<IKing>(list[i]);
                if (null != king && i < level.Count) {
                    dict[king] = new IKingLv(king, level[i]);
                }
                else {
                    Debugger.LogError("CommandGroupCreate param error. king index = " + i + ", max = " + level.Count);
                }
            }
            return dict;
        }
        /// <summary>
        /// 随机选择已设定的队型
        /// </summary>
        public void Random() {
            // Picks a new index with LSData.RandomRange over the lineup count, then Refresh
            // re-reads the cached king and units for it.
            _lineupIndex = LSData.RandomRange(0, _lineups.Count, true);
            Refresh();
        }
        /// <summary>
        /// 改变当前选择队型的具体信息
        /// </summary>
        /// <param name="value"></param>
        public void SetCommand(msgmodel.CommandGroupOperation value) {
            // Only the currently selected lineup is changed.
            Lineup lineup = _lineups[_lineupIndex];
            // The king is replaced only when the message marks id as specified; a specified id
            // that is unknown sets the king to null.
            if (value.idSpecified) {
                IKing iKingTmp = ProtoItemManager.getIItem<IKing>(value.id);
                lineup.iKingLv = GetIKingLv(iKingTmp);
            }
            // Slots are overwritten by position up to the shorter of the two lists, so the lineup
            // never grows: three ids sent to a five-slot lineup replace slots 0 to 2 and leave 3
            // and 4 as they were, and extra ids are ignored.
            if (value.listInt.Count > 0) {
                List<int> listInt = value.listInt;
                List<IUnitLv> iUnitsLv = lineup.iUnitsLv;
                for (int i = 0; i < listInt.Count && i < iUnitsLv.Count; i++) {
                    IUnit iUnitTmp = ProtoItemManager.getIItem<IUnit>(listInt[i]);
                    iUnitsLv[i] = GetIUnitLv(iUnitTmp);
                }
            }
            Refresh();
        }
        /// <summary>
        /// 刷新当前队型
        /// </summary>
        private void Refresh() {
            // The cached fields point at the lineup's own objects. _unitsCur is the same List
            // instance as the lineup's iUnitsLv, so later slot edits show through it without
            // another Refresh.
            _linupCur = _lineups[_lineupIndex];
            _kingCur = _linupCur.iKingLv;
            _unitsCur = _linupCur.iUnitsLv;
        }
        /// <summary>
        /// 当前阵型的界王等级
        /// </summary>
        public int kingLevel {
            get {
                return _kingCur.level;
            }
        }
        /// <summary>
        /// 当前队型的界王
        /// </summary>
        public IKingLv kingCur {
            get {
                return _kingCur;
            }
        }
        /// <summary>
        /// 当前队型的战士
        /// </summary>
        public List<IUnitLv> unitsCur {
            get {
                return _unitsCur;
            }
        }
        /// <summary>
        /// 按权重排序, 用于ui显示的不重复的战士列表
        /// </summary>
        public List<IUnitLv> iUnitLvListSort {
            get {
                // The list is built once on first read and then reused. Callers all get the same
                // List instance, so sorting or editing it changes what everyone sees.
                if (null == _iUnitLvListSort) {
                    _iUnitLvListSort = new List<IUnitLv>(_iUnitLvDict.Count);
                    Dictionary<IUnit, IUnitLv>.Enumerator ie = _iUnitLvDict.GetEnumerator();
                    while (ie.MoveNext()) {
                        _iUnitLvListSort.Add(ie.Current.Value);
                    }
                    // List.Sort with no comparer uses the element type's default comparison, so
                    // the order comes from IUnitLv's own comparison.
                    _iUnitLvListSort.Sort();
                }
                return _iUnitLvListSort;
            }
        }
        /// <summary>
        /// 按权重排序, 用于ui显示的不重复的界王列表
        /// </summary>
        public List<IKingLv> iKingLvListSort {
            get {
                // Built once from the king dictionary, with the same caching and sorting as
                // iUnitLvListSort.
                if (null == _iKingLvListSort) {
                    _iKingLvListSort = new List<IKingLv>(_iKingLvDict.Count);
                    Dictionary<IKing, IKingLv>.Enumerator ie = _iKingLvDict.GetEnumerator();
                    while (ie.MoveNext()) {
                        _iKingLvListSort.Add(ie.Current.Value);
                    }
                    _iKingLvListSort.Sort();
                }
                return _iKingLvListSort;
            }
        }
        public bool SetLineupSelectChange(int index) {
            // Returns false and changes nothing when the index is already selected. Otherwise the
            // index is stored unchecked, and Refresh throws if it is out of range.
            if (_lineupIndex != index) {
                _lineupIndex = index;
                Refresh();
                return true;
            }
            return false;
        }
        /// <summary>
        /// pvp布阵, 界王替换
        /// </summary>
        /// <param name="lineupIndex">队型下标</param>
        /// <param name="kinglv">界王</param>
        /// <returns>true表示改变了lineup, false表示没有改变</returns>
        public bool SetLineupKingChagne(int lineupIndex, IKingLv kinglv) {
            // Refresh runs even when lineupIndex is not the selected lineup; in that case it
            // simply re-reads the current one.
            if (_lineups[lineupIndex].iKingLv != kinglv) {
                _lineups[lineupIndex].iKingLv = kinglv;
                Refresh();
                return true;
            }
            return false;
        }
        /// <summary>
        /// pvp布阵, 战士替换
        /// </summary>
        /// <param name="lineupIndex">队型下标</param>
        /// <param name="unitIndex">战士插槽下标</param>
        /// <param name="unitlv">战士</param>
        /// <returns>true表示改变了lineup, false表示没有改变</returns>
        public bool SetLineupUnitChange(int lineupIndex, int unitIndex, IUnitLv unitlv) {
            // Refresh is not called here: when lineupIndex is the selected lineup, _unitsCur is
            // that same list, so the new unit already shows through it.
            if (_lineups[lineupIndex].iUnitsLv[unitIndex] != unitlv) {
                _lineups[lineupIndex].iUnitsLv[unitIndex] = unitlv;
                return true;
            }
            return false;
        }
        /// <summary>
        /// 根据等级计算升级后数据
        /// </summary>
        /// <param name="level">等级</param>
        /// <param name="cur">当前数值</param>
        /// <param name="upgrade">1级增量</param>
        /// <returns>等级level时总数值</returns>
        public static long GetUpgrade(int level, long cur, long upgrade) {
            // Levels of 1 or below, or a zero increment, return cur unchanged; for example, level
            // 0 or level 1 both return cur.
            if (level <= 1 || 0 == upgrade) {
                return cur;
            }
            // Adds upgrade multiplied by (level - 1) to cur, so level 1 contributes no increment
            // and each level after it adds one more.
            return Lockstep.FixedMath.Add(cur, Lockstep.FixedMath.Mul(upgrade, level - 1));
        }
    }
}
