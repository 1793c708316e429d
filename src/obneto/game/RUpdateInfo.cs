/*
 * Request carrying name, des and location strings and an integer sex. The constructor starts the
 * strings empty and sex at zero.
 */
namespace obneto.game
{
    public class RUpdateInfo : AbstractRequest
    {
        #region FIELD
        public RUpdateInfo()
        {
                name = string.Empty;
                des = string.Empty;
                location = string.Empty;
                sex = default(int);
        }
        public string name { get; set; }
        public string des { get; set; }
        public string location { get; set; }
        public int sex { get; set; }
        #endregion
    }
}
