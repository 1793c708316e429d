/*
 * Config row holding only a parameterFormat string, with ownerProperty set to "pHitRanges".
 */
namespace obneto.game.oldmodel
{
    public class IHitRange : AbstractIItem
    {
        public IHitRange()
        {
            this.parameterFormat = string.Empty;
            base.ownerProperty = "pHitRanges";
        }

        public string parameterFormat { get; set; }
    }
}
