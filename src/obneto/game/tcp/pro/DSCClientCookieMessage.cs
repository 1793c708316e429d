/*
 * Handles the DSCClientCookie message by logging the received server id, then storing the cookie
 * and server id in the static Const fields, replacing whatever values they held before.
 */
using msgmodel;
using UnityEngine;

namespace obneto.game.tcp.pro 
{
	/// <summary>
	/// ls send net Cookie
	/// </summary>
	public class DSCClientCookieMessage : DSCListener<DSCClientCookie>
	{
		public override uint p_msgId 
		{
			get 
			{
				return 4122676543; // DSCClientCookie 
			}
		}

		public override string p_typeName 
		{
			get 
			{
				return "DSCClientCookie"; 
			}
		}

        public override void OnReceive(DSCClientCookie pro)
        {
            Debug.Log("pro.serverId = " + pro.serverId);
            Const.Cookie = pro.cookie;
            Const.ServerId = pro.serverId;
        }
    }
}
