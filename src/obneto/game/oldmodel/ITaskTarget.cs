/*
 * Config row holding only a parameterFormat string, with ownerProperty set to "pTaskTargets".
 */
namespace obneto.game.oldmodel
{
    public class ITaskTarget : AbstractIItem
    {
        public ITaskTarget()
        {
            this.parameterFormat = string.Empty;
            base.ownerProperty = "pTaskTargets";
        }

        public string parameterFormat { get; set; }
    }
}
