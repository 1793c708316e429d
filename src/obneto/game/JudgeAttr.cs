/*
 * Plain data holder pairing left and right integers with a JudgeSymbol.
 */
namespace obneto.game
{
    public class JudgeAttr
    {
        public int left;
        public int right;
        public JudgeSymbol symbol;
    }
}
