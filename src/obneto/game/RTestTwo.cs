/*
 * Extends RItemBasic with an integer addOrSub, starting at zero, and two strings, parameter1 and
 * parameter2, both starting empty.
 */
namespace obneto.game
{
    public class RTestTwo : obneto.game.RItemBasic
    {
        #region FIELD
        public RTestTwo()
        {
                addOrSub = default(int);
                parameter1 = string.Empty;
                parameter2 = string.Empty;
        }
        public int addOrSub { get; set; }
        public string parameter1 { get; set; }
        public string parameter2 { get; set; }
        #endregion
    }
}
