/*
 * Passes the server time carried by each message to TimeUtil.UpdateServertimeOffset; this class
 * does no conversion or validation of the value itself.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 收到服务器时间
    /// </summary>
    public class DSCPushServerTimeMessage : DSCListener<DSCPushServerTime>
    {
        public override uint p_msgId
        {
            get
            {
                return 367722094;//DSCPushServerTime 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCPushServerTime"; 
            }
        }
        public override void OnReceive(DSCPushServerTime pb)
        {
            TimeUtil.UpdateServertimeOffset(pb.serverTime);
        }
    }
}
