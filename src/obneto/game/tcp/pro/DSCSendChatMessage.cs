/*
 * Passes an incoming chat entry to ChatManager.AddClientChat; a message without chat content is
 * ignored.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// got chat message from other player
    /// </summary>
    public class DSCSendChatMessage : DSCListener<DSCSendChat>
    {
        public override uint p_msgId
        {
            get
            {
                return 3133718757;//DSCSendChat 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCSendChat";
            }
        }

        public override void OnReceive(DSCSendChat pro)
        {
            if (pro.chat_content != null)
            {
                ChatContent chat_content = pro.chat_content;
                // The team id is copied onto the chat entry only when the message marks it as
                // specified, so an unset team id does not overwrite the entry's own value.
                if (pro.teamidSpecified)
                {
                    chat_content.teamId = pro.teamid;
                }
                ChatManager.AddClientChat(chat_content, false);
            }
        }
    }
}
