/*
 * Config row holding only a parameterFormat string, with ownerProperty set to "pShootTrails".
 */
namespace obneto.game.oldmodel
{
    public class IShootTrail : AbstractIItem
    {
        public IShootTrail()
        {
            this.parameterFormat = string.Empty;
            base.ownerProperty = "pShootTrails";
        }

        public string parameterFormat { get; set; }
    }
}
