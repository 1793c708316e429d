/*
 * Reads battle tables through ProtoItemManager and turns them into what a battle needs: localized
 * text, cached number strings, player and team colors, scenes, AIs, skins and starting lineups.
 * Table groups are fetched again on each call through GetAll, which substitutes an empty list when
 * a group is not loaded, so filters and loops run over nothing instead of failing. Random choices
 * go through RandomRange, where the inLockstep flag picks the shared lockstep generator or Unity's
 * local one. Lineups are built in order: fill the king and soldier id/level lists, then build
 * BatGroups from them and pick one index.
 */
using System.Collections.Generic;
using Lockstep;
using msgmodel;
using obneto.game.model;
using obneto.game.tcp.pro;
using UnityEngine;

namespace obneto.game.ls {

    /// <summary>
    /// 战斗用的表数据
    /// </summary>
    public static class LSData {

        const string TipPrefix = "加载提示";

        /// <summary>
        /// 加载界面的随机提示 (ITexts 中 id 以 "加载提示" 开头的行); 表未加载时为空
        /// </summary>
        public static string GetTip() {
            // A null group means the text table is not loaded yet. An empty tip list also gives an
            // empty string rather than a random pick from nothing.
            List<IText> texts = ProtoItemManager.getGroup<List<IText>>("ITexts");
            if (texts == null) {
                return string.Empty;
            }
            List<IText> tips = texts.FindAll(t => t.id.StartsWith(TipPrefix));
            if (tips.Count == 0) {
                return string.Empty;
            }
            int size;
            // Uses Unity's local random, not the lockstep one, since the tip only feeds the
            // loading screen and not the simulation. The size out value is not used here.
            return LanguageUtil.GetText(tips[UnityEngine.Random.Range(0, tips.Count)], out size);
        }

        /// <summary>
        /// 本地化文本: IText 中没有的原样返回; 有参数时按 {0}, {1}... 格式化
        /// </summary>
        public static string Local(this string text, params object[] args) {
            // A null result means the table has no entry, so the raw text is shown instead.
            // Example: "x{0}".Local(5) with no entry gives "x5". With no args the string skips
            // Format, so stray braces stay as they are.
            string local = LanguageUtil.GetText(text);
            if (local == null) {
                local = text;
            }
            return args.Length == 0 ? local : string.Format(local, args);
        }

        #region 文字

        /// <summary>
        /// Cache for 0 to 999, filled lazily; each slot stays null until that number is first
        /// requested.
        /// </summary>
        private static readonly string[] _intStrings = new string[1000];

        /// <summary>
        /// 数字转文字, 小数字缓存起来不再分配
        /// </summary>
        public static string ToStringFast(this int value) {
            // Example: 42 builds "42" once, and later calls return the same string. -1 and 1000
            // fall outside the cache and allocate each time.
            if (value >= 0 && value < _intStrings.Length) {
                return _intStrings[value] ?? (_intStrings[value] = value.ToString());
            }
            return value.ToString();
        }

        /// <summary>
        /// 百分数: 12 -> "12%"
        /// </summary>
        public static string ToStringPercentFast(this int value) {
            return ToStringFast(value) + "%";
        }

        #endregion

        #region 颜色

        /// <summary>界面里 (技能取消区, 摇杆) 表示取消的红色</summary>
        public static readonly Color CancelColor = ConvertColor(0xFF4628);

        /// <summary>各组的颜色, 按 uid 轮流</summary>
        private static readonly Color[] _groupColors = {
            ConvertColor(0x3CC8FF), ConvertColor(0xFF4628), ConvertColor(0x5AE632), ConvertColor(0xFFD200),
            ConvertColor(0xB450FF), ConvertColor(0xFF8C1E), ConvertColor(0x32E6C8), ConvertColor(0xFF64B4),
        };

        /// <summary>团战各队的颜色</summary>
        private static readonly Color[] _teamColors = {
            ConvertColor(0x3CC8FF), ConvertColor(0xFF4628), ConvertColor(0x5AE632), ConvertColor(0xFFD200),
        };

        /// <summary>
        /// 0xRRGGBB 转颜色
        /// </summary>
        public static Color ConvertColor(this int rgb) {
            // Each byte is shifted out and scaled to 0..1, with alpha fixed at 1. Example:
            // 0x0000FF gives (0, 0, 1, 1).
            return new Color(((rgb >> 16) & 0xFF) / 255f, ((rgb >> 8) & 0xFF) / 255f, (rgb & 0xFF) / 255f, 1f);
        }

        /// <summary>
        /// 各模式的组颜色都从第一个颜色开始 (团战用队伍颜色)
        /// </summary>
        public static int GetColorStartIndex(CSReqFight.Type fightType) {
            return 0;
        }

        public static Color GetColor(int uid) {
            // The start offset from LSBattleManager shifts which color uid 0 gets, and colors
            // repeat every eight uids. C# % keeps the sign of the left side, so a negative sum is
            // wrapped back: uid -3 with offset 0 gives -3, then index 5.
            int index = (LSBattleManager.colorStartIndex + uid) % _groupColors.Length;
            return _groupColors[index < 0 ? index + _groupColors.Length : index];
        }

        public static Color GetTeamColor(int teamId) {
            // Abs keeps negative team ids in range. With four colors, team 5 gets index 1 and team
            // -2 gets index 2.
            return _teamColors[Mathf.Abs(teamId) % _teamColors.Length];
        }

        /// <summary>
        /// 团战里一个组的颜色: 它所在队伍的颜色
        /// </summary>
        public static Color GetTeamGroupColor(int teamId, int uid) {
            return GetTeamColor(teamId);
        }

        #endregion

        #region 坐标

        /// <summary>
        /// 逻辑坐标 (x, y) 转场景里的 (x, y, z)
        /// </summary>
        public static Vector3 ToVector3_2d(this Vector2d v, float z = 0f) {
            // Fixed-point components are converted to float; the caller picks the z depth, 0 by
            // default.
            return new Vector3(v.x.ToFloat(), v.y.ToFloat(), z);
        }

        #endregion

        #region 表

        /// <summary>默认皮肤, 新手引导的场景, 魂, 出生保护, 移动加速药水 (表里的 id)</summary>
        public const string DefaultSkinId = "默认皮肤";
        public const string GuideSceneId = "新手关卡";
        public const string HunBlockId = "机关_魂";
        public const string BirthBuffId = "出生保护";
        public const string YidongjiasuYaoshuiId = "加速";
        /// <summary>机器人名字: ITexts 中 id 以此开头的行</summary>
        public const string RobotNamePrefix = "机器人名字";

        private static List<T> GetAll<T>(string group) where T : class {
            // A group that is not loaded becomes a fresh empty list, so callers can filter and
            // count without null checks. The empty list is not stored anywhere.
            return ProtoItemManager.getGroup<List<T>>(group) ?? new List<T>();
        }

        public static List<IUnit> allUnits {
            get { return GetAll<IUnit>("IUnits"); }
        }

        /// <summary>所有的兵 (不含队长, 机关, 野怪, boss)</summary>
        public static List<IUnit> allBingUnits {
            // Filtered again on every read, so callers that use it repeatedly should keep the
            // result.
            get { return allUnits.FindAll(u => u.unitTypeEnum == IUnit.UnitType.Bing); }
        }

        public static List<IBlock> allBlocks {
            get { return GetAll<IBlock>("IBlocks"); }
        }

        /// <summary>魂的机关 (碰撞掩码)</summary>
        public static IBlock hunBlock {
            get { return ProtoItemManager.getIItem<IBlock>(HunBlockId); }
        }

        /// <summary>出生时给组加的 buff</summary>
        public static IBuffParams birthBuff {
            get { return ProtoItemManager.getIItem<IBlock>(BirthBuffId); }
        }

        /// <summary>宝箱里的移动加速药水 (组 buff, 队长头上显示层数)</summary>
        public static IBuff yidongjiasuYaoshui {
            get { return ProtoItemManager.getIItem<IBuff>(YidongjiasuYaoshuiId); }
        }

        /// <summary>吟游诗人持续加攻最多叠几层</summary>
        public const int skillYinyouzheChixujiagongCount = 5;

        /// <summary>吟游诗人持续加攻每层保持的帧数 (3 秒)</summary>
        public const int skillYinyouzheChixujiagongFrame = 3 * LSConst._1S_DeltaFrame;

        /// <summary>
        /// 表里的 buff 序号 (shortId), 0 为没有
        /// </summary>
        public static bool HasBuff(int index) {
            // Index 0 and any negative index both count as no buff.
            return index > 0;
        }

        public static IBuff GetIBuffFromIndex(int index) {
            // Returns null for no buff without touching the table.
            return HasBuff(index) ? ProtoItemManager.getIItem<IBuff>(index) : null;
        }

        /// <summary>
        /// 伤害系数: 攻击类型 (普通, 穿刺, 魔法, 攻城, 神圣) 打护甲类型 (无甲, 轻甲, 重甲, 机械甲, 神圣甲); 表里没有时为 1
        /// </summary>
        public static long GetDamageCalc(int weaponType, int armorType) {
            // Linear scan in table order. The first row with the attack type returns for armor
            // types 0 to 4; any other armor type keeps scanning later rows. If nothing matches,
            // the fixed-point one is returned, so damage stays unchanged. Example: weaponType 2
            // with armorType 1 returns that row's lightArmor.
            List<IDamageCalc> calcs = GetAll<IDamageCalc>("IDamageCalcs");
            for (int i = 0; i < calcs.Count; i++) {
                IDamageCalc calc = calcs[i];
                if (calc.attackType == weaponType) {
                    switch (armorType) {
                        case 0: return calc.noArmor;
                        case 1: return calc.lightArmor;
                        case 2: return calc.heavyArmor;
                        case 3: return calc.wallArmor;
                        case 4: return calc.heroArmor;
                    }
                }
            }
            return FixedMath.One;
        }

        /// <summary>技能 id 的哈希 (同 ISkill.idHash), 用来认出队长技和 boss 技</summary>
        public static readonly int hash_队长技闪现 = "队长技闪现".GetHashCode();
        public static readonly int hash_队长技飓风 = "队长技飓风".GetHashCode();
        public static readonly int hash_队长技飞斧 = "队长技飞斧".GetHashCode();
        public static readonly int hash_队长技导弹 = "队长技导弹".GetHashCode();
        public static readonly int hash_队长技水泡 = "队长技水泡".GetHashCode();
        public static readonly int hash_队长技暴雪 = "队长技暴雪".GetHashCode();
        public static readonly int hash_队长技猛兽 = "队长技猛兽".GetHashCode();
        public static readonly int hash_队长技地雷 = "队长技地雷".GetHashCode();
        public static readonly int hash_队长技捕兽夹 = "队长技捕兽夹".GetHashCode();
        public static readonly int hash_队长技飞钩 = "队长技飞钩".GetHashCode();
        public static readonly int hash_BOSS技滚石 = "BOSS技滚石".GetHashCode();
        public static readonly int hash_BOSS技火球 = "BOSS技火球".GetHashCode();
        public static readonly int hash_BOSS技小火球 = "BOSS技小火球".GetHashCode();

        public static string GetEmojiPrefabPath(IEmoji iEmoji) {
            return iEmoji.icon;
        }

        #endregion

        #region 场景

        /// <summary>
        /// 调试指定的场景, 否则第一个普通对战场景
        /// </summary>
        public static IScene GetDefaultScene() {
            // A non-empty debug id takes priority over the table scan.
            if (!string.IsNullOrEmpty(LSSetting.DebugSceneId)) {
                return ProtoItemManager.getIItem<IScene>(LSSetting.DebugSceneId);
            }
            // Otherwise the first scene in table order that is neither Def nor Survival is used;
            // List.Find gives null when none matches.
            return GetAll<IScene>("IScenes").Find(s => s.typeEnum != ISceneType.Def && s.typeEnum != ISceneType.Survival);
        }

        public static IScene GetGuideScene() {
            return ProtoItemManager.getIItem<IScene>(GuideSceneId);
        }

        public static IScene DefaultSurvivalScene() {
            // First survival scene in table order, or null if the table has none.
            return GetAll<IScene>("IScenes").Find(s => s.typeEnum == ISceneType.Survival);
        }

        #endregion

        #region 随机 (inLockstep: 在模拟里用帧同步的随机数, 否则用本地的)

        public static int RandomRange(int min, int max, bool inLockstep) {
            // Values used inside the simulation must come from the lockstep generator so every
            // client draws the same sequence; Unity's local random is for anything outside it.
            return inLockstep ? LSUtility.RandomRange(min, max) : UnityEngine.Random.Range(min, max);
        }

        public static T RandomRange<T>(List<T> list, bool inLockstep) {
            // The list must hold at least one element.
            return list[RandomRange(0, list.Count, inLockstep)];
        }

        /// <summary>
        /// 以 value (定点数概率) 的几率为真
        /// </summary>
        public static bool RandomOneInValue(long value) {
            // Always draws from the lockstep generator. value is a fixed-point probability:
            // UNIT_VALUE / 2 is true when the draw falls below half of one.
            return LSUtility.GetRandomOne() < value;
        }

        /// <summary>
        /// 开局随机的兵 (1 级)
        /// </summary>
        public static IUnit RandomBingIUnit(out int level) {
            // Level is always 1, and the pick always uses the lockstep generator because the
            // result enters the simulation.
            level = 1;
            return RandomRange(allBingUnits, true);
        }

        /// <summary>机器人的名字 (ITexts 里 "机器人名字" 开头的行)</summary>
        public static string[] nameList {
            get {
                // Rebuilt on every read; each entry is the localized text of a row with the
                // robot-name prefix.
                List<IText> texts = GetAll<IText>("ITexts").FindAll(t => t.id.StartsWith(RobotNamePrefix));
                string[] names = new string[texts.Count];
                for (int i = 0; i < names.Length; i++) {
                    names[i] = Local(texts[i].id);
                }
                return names;
            }
        }

        public static string RandomGroupName(bool inLockstep) {
            string[] names = nameList;
            // Needs at least one robot-name row, and the list is rebuilt for every call.
            return names[RandomRange(0, names.Length, inLockstep)];
        }

        public static int DefaultISkinId() {
            // The default skin row must exist, because shortId is read straight off the lookup.
            return ProtoItemManager.getIItem<IUnitSkin>(DefaultSkinId).shortId;
        }

        /// <summary>
        /// AI 的皮肤从它的皮肤表里随机; 没有 AI 时用调试皮肤, 否则所有皮肤里随机
        /// </summary>
        public static int RandomISkinId(IAi iAi, bool inLockstep) {
            // Checks run in this order. An AI with a non-empty skin list picks from it. The debug
            // skin applies only when there is no AI. An AI with an empty skin list falls through
            // to all skins.
            if (iAi != null && iAi.skinList.Count > 0) {
                return ProtoItemManager.getIItem<IUnitSkin>(RandomRange(iAi.skinList, inLockstep)).shortId;
            }
            if (iAi == null && !string.IsNullOrEmpty(LSSetting.DebugBornISkinId)) {
                return ProtoItemManager.getIItem<IUnitSkin>(LSSetting.DebugBornISkinId).shortId;
            }
            return RandomRange(GetAll<IUnitSkin>("IUnitSkins"), inLockstep).shortId;
        }

        /// <summary>
        /// 普通 AI (非新手 AI) 里随机; 调试指定了 AI 时用它
        /// </summary>
        public static IAi RandomAI(IScene iScene, bool inLockstep) {
            if (!string.IsNullOrEmpty(LSSetting.DebugAiId)) {
                // A debug AI id overrides the random pick.
                return ProtoItemManager.getIItem<IAi>(LSSetting.DebugAiId);
            }
            // Only AIs not marked as guide take part.
            return RandomRange(GetAll<IAi>("IAis").FindAll(a => !a.isGuide), inLockstep);
        }

        public static int RandomAIId(IScene iScene, bool inLockstep) {
            // Same choice as RandomAI, reduced to the table's short id.
            return RandomAI(iScene, inLockstep).shortId;
        }

        /// <summary>
        /// 新手 AI 里随机
        /// </summary>
        public static IAi RandomAiGuide(bool inLockstep) {
            // Only AIs marked as guide take part, and there must be at least one.
            return RandomRange(GetAll<IAi>("IAis").FindAll(a => a.isGuide), inLockstep);
        }

        /// <summary>
        /// 新手的前几场自由战 (少于新手 AI 的 guideCount) 给新手 AI, 否则没有
        /// </summary>
        public static void GetAiNewHand(int freeModeBatTimes, bool inLockstep, out IAi iAi) {
            // Each guide AI has its own guideCount limit. Example: guideCount 3 qualifies for
            // battle counts 0, 1 and 2 but drops out at 3. With no qualifying AI the result is
            // null.
            List<IAi> ais = GetAll<IAi>("IAis").FindAll(a => a.isGuide && freeModeBatTimes < a.guideCount);
            iAi = ais.Count > 0 ? RandomRange(ais, inLockstep) : null;
        }

        #endregion

        #region 阵容

        /// <summary>
        /// 大逃杀里按品质定的等级 (橙 7, 紫 4, 蓝 1, 白 9), 其它场景 1 级
        /// </summary>
        private static int GetLevel(IUnit iUnit, IScene iScene) {
            // A null scene counts as non-survival and gives level 1.
            if (iScene == null || iScene.typeEnum != ISceneType.Survival) {
                return 1;
            }
            switch (iUnit.color) {
                case 1: return 7;
                case 2: return 4;
                case 3: return 1;
                default: return 9;
            }
        }

        /// <summary>
        /// AI 的国王 (AI 表里的), 调试时 LSSetting.DebugKingIdList (id, 等级, ...), 否则所有初始国王
        /// </summary>
        public static void GetKingListDebug(List<int> list, List<int> listLv, IAi iAi, IScene iScene) {
            // Both lists are cleared first and filled in parallel, so list[i] and listLv[i]
            // describe the same king.
            list.Clear();
            listLv.Clear();
            if (iAi != null) {
                for (int i = 0; i < iAi.kingList.Count; i++) {
                    AddKing(list, listLv, ProtoItemManager.getIItem<IKing>(iAi.kingList[i]), iScene);
                }
            }
            else if (LSSetting.DebugKingIdList != null) {
                // The debug list is read as pairs of (string id, int level). Example: {"A", 3,
                // "B", 5, "C"} checks A and B, and the trailing C has no level, so it is skipped.
                // An id missing from the table skips its level too, keeping the lists aligned.
                for (int i = 0; i + 1 < LSSetting.DebugKingIdList.Length; i += 2) {
                    IKing iKing = ProtoItemManager.getIItem<IKing>((string)LSSetting.DebugKingIdList[i]);
                    if (iKing != null) {
                        list.Add(iKing.shortId);
                        listLv.Add((int)LSSetting.DebugKingIdList[i + 1]);
                    }
                }
            }
            else {
                // With no AI and no debug list, the guide's initial kings at level 1 are used.
                GetKingListGuide(list, listLv);
            }
        }

        /// <summary>
        /// AI 的兵 (AI 表里的), 调试时 LSSetting.DebugBornIUnitIdList (id, 等级, ...), 否则所有初始的兵
        /// </summary>
        public static void GetSoldiersDebug(List<int> list, List<int> listLv, IAi iAi, IScene iScene) {
            // Cleared and filled in parallel like the king lists. Units missing from the table are
            // skipped so the id and level lists stay aligned.
            list.Clear();
            listLv.Clear();
            if (iAi != null) {
                for (int i = 0; i < iAi.unitList.Count; i++) {
                    IUnit iUnit = ProtoItemManager.getIItem<IUnit>(iAi.unitList[i]);
                    if (iUnit != null) {
                        list.Add(iUnit.shortId);
                        listLv.Add(GetLevel(iUnit, iScene));
                    }
                }
            }
            else if (LSSetting.DebugBornIUnitIdList != null) {
                // Same (id, level) pair reading as the debug king list; an odd trailing element is
                // ignored.
                for (int i = 0; i + 1 < LSSetting.DebugBornIUnitIdList.Length; i += 2) {
                    IUnit iUnit = ProtoItemManager.getIItem<IUnit>((string)LSSetting.DebugBornIUnitIdList[i]);
                    if (iUnit != null) {
                        list.Add(iUnit.shortId);
                        listLv.Add((int)LSSetting.DebugBornIUnitIdList[i + 1]);
                    }
                }
            }
            else {
                GetSoldiersGuide(list, listLv);
            }
        }

        private static void AddKing(List<int> list, List<int> listLv, IKing iKing, IScene iScene) {
            // Null kings are dropped, and the level comes from the king's own unit through
            // GetLevel.
            if (iKing != null) {
                list.Add(iKing.shortId);
                listLv.Add(GetLevel(iKing.iUnit, iScene));
            }
        }

        /// <summary>
        /// 新手: 初始的国王, 1 级
        /// </summary>
        public static void GetKingListGuide(List<int> list, List<int> listLv) {
            // Only kings flagged isInit are added, and passing a null scene makes each level 1.
            list.Clear();
            listLv.Clear();
            List<IKing> kings = GetAll<IKing>("IKings");
            for (int i = 0; i < kings.Count; i++) {
                if (kings[i].isInit) {
                    AddKing(list, listLv, kings[i], null);
                }
            }
        }

        /// <summary>
        /// 新手: 初始的兵, 1 级
        /// </summary>
        public static void GetSoldiersGuide(List<int> list, List<int> listLv) {
            list.Clear();
            listLv.Clear();
            // Only soldier-type units flagged isInit are taken, in table order, each at level 1.
            List<IUnit> units = allBingUnits;
            for (int i = 0; i < units.Count; i++) {
                if (units[i].isInit) {
                    list.Add(units[i].shortId);
                    listLv.Add(1);
                }
            }
        }

        /// <summary>每套阵容带几种兵</summary>
        public const int BatGroupSoldierCount = 3;

        /// <summary>
        /// 每个国王一套阵容, 兵依次轮着取三种; 返回随机的一套
        /// </summary>
        public static int GetBatGroupDebug(List<BatGroup> batGroups, List<int> kingList, List<int> soldierList, bool inLockstep) {
            // Group i starts at soldier i and takes up to three in a row, wrapping around.
            // Example: soldiers [a, b, c] with two kings give a, b, c and b, c, a. The result is 0
            // when there are no kings even though the list is then empty, so callers must check
            // the count.
            batGroups.Clear();
            for (int i = 0; i < kingList.Count; i++) {
                batGroups.Add(CreateBatGroup(kingList[i], soldierList, i));
            }
            return batGroups.Count > 0 ? RandomRange(0, batGroups.Count, inLockstep) : 0;
        }

        /// <summary>
        /// 新手: 一套阵容, 第一个国王带前三种兵
        /// </summary>
        public static int GetBatGroupGuide(List<BatGroup> batGroups, List<int> kingList, List<int> soldierList) {
            // Always returns 0, which is the index of the single group when one exists.
            batGroups.Clear();
            if (kingList.Count > 0) {
                batGroups.Add(CreateBatGroup(kingList[0], soldierList, 0));
            }
            return 0;
        }

        /// <summary>
        /// 大逃杀: 一套阵容, 列表 (大逃杀配置的国王和兵) 里的第一个国王带前三种兵
        /// </summary>
        public static int GetBatGroupSurvival(List<BatGroup> batGroups, List<int> kingList, List<int> soldierList, bool inLockstep) {
            return GetBatGroupGuide(batGroups, kingList, soldierList);
        }

        private static BatGroup CreateBatGroup(int kingId, List<int> soldierList, int start) {
            BatGroup group = new BatGroup();
            group.kingId = kingId;
            // Stops at three or at the soldier count, whichever is smaller. An empty list
            // therefore gives a king with no soldiers, and the modulo never runs with a zero
            // divisor. Example: start 4 with three soldiers begins at 4 % 3 = 1.
            for (int i = 0; i < BatGroupSoldierCount && i < soldierList.Count; i++) {
                group.soldierId.Add(soldierList[(start + i) % soldierList.Count]);
            }
            return group;
        }

        #endregion
    }
}
