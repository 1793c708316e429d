/*
 * Pairs a unit record with a level and exposes it through the small-icon interface. Id, icon,
 * color and model lookup are passed on to the wrapped unit. The level string is built once and
 * reused, and instances sort by quality and then by level, both descending.
 */
using System;
using obneto.game.model;

namespace obneto.game.ls {

    /// <summary>
    /// 战士及其等级
    /// </summary>
    public class IUnitLv : ISmallIconName, IComparable<IUnitLv> {

        private IUnit _iUnit;
        private int _level;
        private string _levelStr;

        public IUnitLv(IUnit iUnit, int level) {
            _iUnit = iUnit;
            _level = level;
        }

        public IUnit iUnit {
            get {
                return _iUnit;
            }
        }

        public int level {
            get {
                return _level;
            }
        }

        public string levelStr {
            get {
                // Built on first read and cached; the cache stays valid because _level is only set
                // in the constructor.
                if (null == _levelStr) {
                    _levelStr = _level.ToString();
                }
                return _levelStr;
            }
        }

        public string id {
            get {
                return _iUnit.id;
            }
        }

        public string smallIcon {
            get {
                return _iUnit.smallIcon;
            }
        }

        public int color {
            get {
                return _iUnit.color;
            }
        }

        /// <summary>
        /// 战士模型(带皮肤)
        /// </summary>
        public AssetName GetAssetName(IUnitSkin skin) {
            return _iUnit.GetPrefabPath(skin);
        }

        /// <summary>
        /// 按权重排序: 品质高的在前, 同品质等级高的在前
        /// </summary>
        public int CompareTo(IUnitLv other) {
            // Example: this color 3 against other color 2 gives 2 - 3 = -1, so this sorts first.
            // Equal colors fall through to levels, where level 5 against level 2 is also negative.
            if (color != other.color) {
                return other.color - color;
            }
            return other.level - level;
        }
    }
}
