/*
 * PItem subtype that only sets ownerProperty to "pBoxs", after PItem's constructor has run.
 */
namespace obneto.game
{
    public class PBox : PItem
    {
        public PBox()
        {
            base.ownerProperty = "pBoxs";
        }
    }
}
