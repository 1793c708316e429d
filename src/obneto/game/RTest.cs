/*
 * Request carrying an integer type and two strings, skillLeft and skillRight. The constructor
 * starts type at zero and both strings empty.
 */
namespace obneto.game
{
    public class RTest : AbstractRequest
    {
        #region FIELD
        public RTest()
        {
                type = default(int);
                skillLeft = string.Empty;
                skillRight = string.Empty;
        }
        public int type { get; set; }
        public string skillLeft { get; set; }
        public string skillRight { get; set; }
        #endregion
    }
}
