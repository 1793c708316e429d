/*
 * Config row holding an icon and a parameterFormat string, both starting empty, with ownerProperty
 * set to "pJumpTypes".
 */
namespace obneto.game.oldmodel
{
    public class IJumpType : AbstractIItem
    {
        public IJumpType()
        {
            this.icon = string.Empty;
            this.parameterFormat = string.Empty;
            base.ownerProperty = "pJumpTypes";
        }

        public string icon { get; set; }

        public string parameterFormat { get; set; }
    }
}
