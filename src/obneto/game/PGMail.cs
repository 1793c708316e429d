/*
 * Mail record that extends PMail with read, reply and attachment flags, reply text, reply time and
 * a receiver name. Each of these starts as an empty string, zero or false.
 */
namespace obneto.game
{
    public class PGMail : obneto.game.PMail
    {
        #region FIELD
        public PGMail()
        {
                hasRead = default(bool);
                reply = default(bool);
                replyContent = string.Empty;
                replyTime = default(long);
                receiverName = string.Empty;
                hasDrawAtta = default(bool);
                haveAtta = default(bool);
            // The PMail constructor runs first and sets pMails here, so this line overwrites it
            // with pGMails.
            this.ownerProperty = "pGMails";
        }
        public bool hasRead { get; set; }
        public bool reply { get; set; }
        public string replyContent { get; set; }
        public long replyTime { get; set; }
        public string receiverName { get; set; }
        public bool hasDrawAtta { get; set; }
        public bool haveAtta { get; set; }
        #endregion
        }
    }
