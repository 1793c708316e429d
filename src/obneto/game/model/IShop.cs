/*
 * Abstract shop entry; subclasses supply id, short id, name, icon, reward type, chip id and a
 * count with its icon.
 */
namespace obneto.game.model {

    public abstract class IShop {

        public abstract int GetShopgoodsNumIcon(out string icon);

        public abstract int GetShortId();

        public abstract int GetRewardtype();

        public abstract string GetId();

        public abstract string GetIcon();

        public abstract string GetName();

        public abstract int GetChipid();

    }

}
