/*
 * Gives the DSCListener base the numeric id and type name for DSCDonation messages; it does not
 * override any receive handling.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 捐赠一次
    /// </summary>
    public class DSCDonationMessage : DSCListener<DSCDonation>
    {
        public override uint p_msgId
        {
            get
            {
                return 2095991658;//DSCDonation 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCDonation";
            }
        }
    }
}
