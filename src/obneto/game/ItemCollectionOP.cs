/*
 * Contract for one type of item collection: it is set up with its item type, owner and name, and
 * then adds, removes, tests and fetches items by uid.
 */
namespace obneto.game
{
    /// <summary>
    /// 玩家身上一类道具的集合(PItemCollection)，AbstractUserProfile 按类型名存取
    /// </summary>
    public interface ItemCollectionOP
    {
        void Init(string itemType, AbstractUserProfile user, string name);

        bool ContainK(string uid);

        void addOP(AbstractPItem pItem);

        void Remove(AbstractPItem pItem);

        AbstractPItem Get(string uid);
    }
}
