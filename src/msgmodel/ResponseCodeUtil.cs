/*
 * Turns a response code into a success flag plus, on failure, a localized tip.
 */
using obneto.game.ls;
using obneto.game.tcp.pro;

namespace msgmodel
{
    /// <summary>
    /// 协议返回码：success 为成功；否则 tip 为该返回码的提示文字(语言表里以返回码的名字为 key)
    /// </summary>
    public static class ResponseCodeUtil
    {
        public static bool ResponseCodeMes(GTCPMessage msg, ResponseCode code, out string tip)
        {
            if (code == ResponseCode.success)
            {
                tip = string.Empty;
                return true;
            }
            // Enum ToString gives the member name, so ResponseCode.fail looks up the key fail. A
            // value with no named member gives its number as text instead.
            tip = LSData.Local(code.ToString());
            return false;
        }
    }
}
