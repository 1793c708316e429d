/*
 * Adds each notice in the message to NoticeManager in list order, with one AddNotice call per
 * entry; no filtering happens here, and an empty list adds nothing.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 接收公告
    /// </summary>
    public class DSCPushNoticeMessage : DSCListener<DSCPushNotice>
    {
        public override uint p_msgId
        {
            get
            {
                return 3283055279;//DSCPushNotice 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCPushNotice";
            }
        }

        public override void OnReceive(DSCPushNotice pro)
        {
            for (int i = 0; i < pro.notices.Count; i++)
            {
                NoticeManager.AddNotice(pro.notices[i]);
            }            
        }
    }
}
