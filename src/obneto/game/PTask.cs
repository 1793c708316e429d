/*
 * Record whose constructor starts status and times at zero and sets ownerProperty to pTasks.
 */
namespace obneto.game
{
    public class PTask : AbstractPItem
    {
        #region FIELD
        public PTask()
        {
                status = default(int);
                times = default(int);
            this.ownerProperty = "pTasks";
        }
        public int status { get; set; }
        public int times { get; set; }
        #endregion
    }
}
