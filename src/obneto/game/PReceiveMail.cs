/*
 * Mail record that extends PMail with a receiver name, a win flag, enemy level, design and names,
 * a report type, a read flag and preview text. The PMail constructor runs first, so the inherited
 * strings start empty too. Every string added here starts empty, the integers start at zero and
 * both flags start false.
 */
namespace obneto.game
{
    public class PReceiveMail : obneto.game.PMail
    {
        #region FIELD
        public PReceiveMail()
        {
                receiverName = string.Empty;
                win = default(bool);
                enemyLevel = default(int);
                enemyDesign = string.Empty;
                enemyName = string.Empty;
                reportType = default(int);
                hasRead = default(bool);
                viewName = string.Empty;
                enemyViewName = string.Empty;
                preview = string.Empty;
            // Replaces the pMails value that the PMail constructor set before this body ran.
            this.ownerProperty = "pReceiveMails";
        }
        public string receiverName { get; set; }
        public bool win { get; set; }
        public int enemyLevel { get; set; }
        public string enemyDesign { get; set; }
        public string enemyName { get; set; }
        public int reportType { get; set; }
        public bool hasRead { get; set; }
        public string viewName { get; set; }
        public string enemyViewName { get; set; }
        public string preview { get; set; }
        #endregion
    }
}
