/*
 * Pairs a king with a level and forwards the id, icon, color, unit and prefab to that king.
 * Instances sort by color first and then by level, both in descending order.
 */
using System;
using obneto.game.model;

namespace obneto.game.ls {

    /// <summary>
    /// 界王及其等级
    /// </summary>
    public class IKingLv : ISmallIconName, IComparable<IKingLv> {

        private IKing _iKing;
        private int _level;
        /// <summary>
        /// Cached text of the level, built on first read. The level is set only in the constructor,
        /// so the cached text stays valid.
        /// </summary>
        private string _levelStr;

        public IKingLv(IKing iKing, int level) {
            _iKing = iKing;
            _level = level;
        }

        public IKing iKing {
            get {
                return _iKing;
            }
        }

        /// <summary>
        /// 界王在战斗中的单位(队长)
        /// </summary>
        public IUnit iUnit {
            get {
                return _iKing.iUnit;
            }
        }

        public int level {
            get {
                return _level;
            }
        }

        public string levelStr {
            get {
                if (null == _levelStr) {
                    _levelStr = _level.ToString();
                }
                return _levelStr;
            }
        }

        public string id {
            get {
                return _iKing.id;
            }
        }

        public string smallIcon {
            get {
                return _iKing.smallIcon;
            }
        }

        public int color {
            get {
                return _iKing.color;
            }
        }

        /// <summary>
        /// 界王模型(界王不换皮肤)
        /// </summary>
        public AssetName GetAssetName(IUnitSkin skin) {
            return _iKing.prefabPath;
        }

        /// <summary>
        /// 按权重排序: 品质高的在前, 同品质等级高的在前
        /// </summary>
        public int CompareTo(IKingLv other) {
            if (color != other.color) {
                // Subtracts this value from the other one to get descending order. For example,
                // colors 3 and 1 give 1 - 3 = -2, so color 3 sorts first.
                return other.color - color;
            }
            // With equal colors, level decides in the same descending way; equal color and equal
            // level give 0.
            return other.level - level;
        }
    }
}
