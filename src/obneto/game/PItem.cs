/*
 * Record with three integer properties, all starting at zero, and ownerProperty set to pItems by
 * the constructor.
 */
namespace obneto.game
{
    public class PItem : AbstractPItem
    {
        #region FIELD
        public PItem()
        {
                level = default(int);
                number = default(int);
                maxNumber = default(int);
            this.ownerProperty = "pItems";
        }
        public int level { get; set; }
        public int number { get; set; }
        public int maxNumber { get; set; }
        #endregion
    }
}
