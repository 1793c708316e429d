/*
 * Base mail record whose constructor gives each of its eleven properties a non-null default: empty
 * strings, zero numbers and false flags. PGMail and PReceiveMail extend it.
 */
namespace obneto.game
{
    public class PMail : AbstractPItem
    {
        #region FIELD
        public PMail()
        {
                title = string.Empty;
                content = string.Empty;
                typeId = default(int);
                sendTime = default(long);
                targetUid = string.Empty;
                reportId = string.Empty;
                hasPush = default(bool);
                senderId = string.Empty;
                senderName = string.Empty;
                attachment = string.Empty;
                receiveStatus = default(bool);
            // This also runs when a PGMail or PReceiveMail is built, before their own constructors
            // replace the value.
            this.ownerProperty = "pMails";
        }
        public string title { get; set; }
        public string content { get; set; }
        public int typeId { get; set; }
        public long sendTime { get; set; }
        public string targetUid { get; set; }
        public string reportId { get; set; }
        public bool hasPush { get; set; }
        public string senderId { get; set; }
        public string senderName { get; set; }
        public string attachment { get; set; }
        public bool receiveStatus { get; set; }
        #endregion
    }
}
