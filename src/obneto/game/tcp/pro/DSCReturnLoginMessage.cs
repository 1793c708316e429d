/*
 * On a return-login message, shows a confirm dialog with a localized network-interruption notice.
 * It passes null as the second argument and a callback that calls Manager.QuitGame, so the game
 * quits only once that callback runs.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// LS发送返回大厅消息
    /// </summary>
    public class DSCReturnLoginMessage : DSCListener<DSCReturnLogin>
    {
        public override uint p_msgId
        {
            get
            {
                return 976865343;//DSCReturnLogin 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCReturnLogin"; 
            }
        }

        public override void OnReceive(DSCReturnLogin obj)
        {
                Manager.ShowConfirm(LanguageUtil.GetText("网络连接中断，点击确认返回封面"), null , () =>
                {
                    Manager.QuitGame();
                });
        }
    }
}
