/*
 * Record whose constructor starts isActive as false and points at zero, and sets ownerProperty to
 * pTechs.
 */
namespace obneto.game
{
    public class PTech : AbstractPItem
    {
        #region FIELD
        public PTech()
        {
                isActive = default(bool);
                points = default(int);
            this.ownerProperty = "pTechs";
        }
        public bool isActive { get; set; }
        public int points { get; set; }
        #endregion
    }
}
