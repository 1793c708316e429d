/*
 * Record of one chat message: its text, the sender's identity and display details, the send time
 * and type codes. The constructor zeroes the numbers, sets each string to empty and creates
 * senderFHeros as an empty list, then tags ownerProperty as "pChats".
 */
namespace obneto.game
{
    using System.Collections.Generic;

    public class PChat : AbstractPItem
    {
        public PChat()
        {
            this.content = string.Empty;
            this.typeId = 0;
            this.senderUid = string.Empty;
            this.senderName = string.Empty;
            // sendTime is a long starting at 0L; nothing here sets it from a clock, so an unfilled
            // message carries time zero.
            this.sendTime = 0L;
            this.sysMessTypeId = 0;
            this.isPush = false;
            this.designation = string.Empty;
            this.chatUid = string.Empty;
            this.viewName = string.Empty;
            this.sex = 0;
            this.senderIcon = string.Empty;
            // senderFHeros is created empty so it can be iterated straight away, but its setter
            // can still replace it, including with null.
            this.senderFHeros = new List<string>();
            this.allianceName = string.Empty;
            this.friendStatus = 0;
            this.senderLevel = 0;
            base.ownerProperty = "pChats";
        }

        public string content { get; set; }

        public int typeId { get; set; }

        public string senderUid { get; set; }

        public string senderName { get; set; }

        public long sendTime { get; set; }

        public int sysMessTypeId { get; set; }

        public bool isPush { get; set; }

        public string designation { get; set; }

        public string chatUid { get; set; }

        public string viewName { get; set; }

        public int sex { get; set; }

        public string senderIcon { get; set; }

        public List<string> senderFHeros { get; set; }

        public string allianceName { get; set; }

        public int friendStatus { get; set; }

        public int senderLevel { get; set; }
    }
}
