/*
 * Handles a charge result by logging the product id and count, looking up the ICharge item for
 * that product id through ProtoItemManager, and passing it to the purchase call of the SDK
 * manager.
 */
using msgmodel;
using UnityEngine;

namespace obneto.game.tcp.pro
{
    public class DSCPlayerChargeMessage : DSCListener<DSCPlayerCharge>
    {
        public override uint p_msgId
        {
            get
            {
                return 35565968;//DSCPlayerCharge 
            }
        }

        public override string p_typeName
        {
            get 
            { 
                return "DSCPlayerCharge"; 
            }
        }

        public override void OnReceive(DSCPlayerCharge pro)
        {
			Debug.Log(string.Format("充值结果收到 id:{0} num:{1}", pro.productId, pro.productCount));

	        obneto.game.model.ICharge recharge = ProtoItemManager.getIItem<obneto.game.model.ICharge>(pro.productId);
			G6SDKManage.GetAppsFlyer().Purchase(recharge);
        }
    }
}
