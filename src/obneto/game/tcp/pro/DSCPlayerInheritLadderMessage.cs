/*
 * Passes each received DSCPlayerInheritLadder message unchanged to UIFightMode.ShowInheritLadder;
 * this class supplies only the message id, the type name and that forwarding.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 显示战队继承统一画面
    /// </summary>
    public class DSCPlayerInheritLadderMessage : DSCListener<DSCPlayerInheritLadder>
    {
        public override uint p_msgId
        {
            get
            {
                return 1119892761;//DSCPlayerInheritLadder 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCPlayerInheritLadder"; 
            }
        }

        public override void OnReceive(DSCPlayerInheritLadder obj)
        {
            UIFightMode.ShowInheritLadder(obj);
        }
    }
}
