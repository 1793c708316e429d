/*
 * Display data for a leveled king or unit: id, small icon, quality color, level text and skinned
 * model.
 */
using obneto.game.model;

namespace obneto.game.ls {

    /// <summary>
    /// 带等级的界王/战士在界面上显示所需的信息(小图标, 品质, 等级, 模型)
    /// </summary>
    public interface ISmallIconName {

        string id { get; }

        string smallIcon { get; }

        int color { get; }

        string levelStr { get; }

        AssetName GetAssetName(IUnitSkin skin);
    }
}
