/*
 * Adds no fields to AbstractIItem; it only sets ownerProperty to "pBuffTypeLists".
 */
namespace obneto.game.oldmodel
{
    public class IBuffTypeList : AbstractIItem
    {
        public IBuffTypeList()
        {
            base.ownerProperty = "pBuffTypeLists";
        }
    }
}
