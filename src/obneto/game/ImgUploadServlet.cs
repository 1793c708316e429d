/*
 * Uploads the current player's stored head image. The body is a 4-byte big-endian length of the
 * encoded player guid, then the guid bytes, then the PNG. On success the response text is logged;
 * on error the private success and error fields record the failure.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using msgmodel;

namespace obneto.game{
	
	//与网站http交互类
	public class ImgUploadServlet
	{
		bool success = true;
		string error = string.Empty;

		
		public ImgUploadServlet(){
		}
		
		public IEnumerator Start() {
			string url = string.Format("http://203.0.113.10:6280/G6GameServer/file/headerUpload.action");
            UserProfile user = UserManager.GetUserProfile();

            Texture2D headerImg = UsernameUtil.GetHeader(user.player_guid + string.Empty);
			// Ends without sending anything when no head image is stored for this player.
			if(headerImg == null)
				yield break;

			byte[] imgB = headerImg.EncodeToPNG();

            byte[] uidlengthB = null;
            byte[] uidB = Encoding.Default.GetBytes(user.player_guid + string.Empty);
			int length = uidB.Length;
            ConvertIntToByteArray(length, out uidlengthB);

			List<byte> byteList = new List<byte>();
			byteList.AddRange(uidlengthB);
			byteList.AddRange(uidB);
			byteList.AddRange(imgB);
            Debug.Log("byteList.Count:" + byteList.Count + " imgB:" + imgB.Length + " uidB:" + uidB.Length) ;

			WWW w = new WWW(url, byteList.ToArray());
			yield return w;
			String err = w.error;
			if (string.IsNullOrEmpty(err))
			{
			    string openid = w.text;
                Debug.Log("openid: " + openid);
			}
			else
			{
				success = false;
				error = "wechat get openid: " + err;
			}
		}

		private bool ConvertIntToByteArray(Int32 m, out byte[] arry) 
		{  
		    arry = new byte[4];   
			// Writes m big-endian, most significant byte first; e.g. 300 gives 0, 0, 1, 44.
			arry[3] = (byte)(m & 0xFF);  
			arry[2] = (byte)((m & 0xFF00) >> 8);  
			arry[1] = (byte)((m & 0xFF0000) >> 16);  
			arry[0] = (byte)((m >> 24) & 0xFF);  

			return true;
		}  
	}

}
