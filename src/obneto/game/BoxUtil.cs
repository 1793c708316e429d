/*
 * Maps a BoxColor to the name of the child object that shows that box's image, which the box
 * dialogs pass to Find.
 */
using obneto.game.model;
using obneto.game.tcp.pro;

namespace obneto.game
{
    public static class BoxUtil
    {
        public static string GetBoxGoName(this BoxColor color)
        {
            // Silver's name is also the fallback, so a color outside the four cases yields the
            // silver object.
            string goName = "yin_bx";
            switch (color)
            {
                case BoxColor.Silver:
                    goName = "yin_bx";
                    break;
                case BoxColor.Gold:
                    goName = "jin_bx";
                    break;
                case BoxColor.Purple:
                    goName = "zi_bx";
                    break;
                case BoxColor.Red:
                    goName = "hong_bx";
                    break;
                default:
                    break;
            }
            return goName;
        }
    }
}
