/*
 * Coroutine that posts a uid form field to a fixed image endpoint and passes the returned texture
 * to the callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace obneto.game{
//抓取网址照片

	public class ImgResponse
	{
		public Texture2D texture;
	}

	//与网站http交互类
	public class ImgDownloadServlet
	{
		bool success = true;
		string error = string.Empty;


		public ImgDownloadServlet(){
		}
		
		public IEnumerator Start(string uid, Action<ImgResponse> callback) {

			string url = string.Format("http://203.0.113.10:6280/G6GameServer/file/headerDownload.action");
			WWWForm wwwForm = new WWWForm();
			wwwForm.AddField("uid", uid);

			WWW w = new WWW(url, wwwForm);
			 
			yield return w;
			String err = w.error;
			// The callback runs only when there is no error; on error it is never called.
			if (string.IsNullOrEmpty(err))
			{
				ImgResponse r = new ImgResponse();
				r.texture = w.texture;
                callback(r);
			}
		}

	}

}
