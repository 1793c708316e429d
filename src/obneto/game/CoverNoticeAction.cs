/*
 * Requests cover notices and sends the last stored notice time, or 0 if none is saved. On success,
 * each returned base64 string is decoded as a protobuf Notice, and the results replace
 * coverNotices. A time value in the response is saved and flushed at once, so the next request
 * sends it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using System;
using System.IO;
using msgmodel;

namespace obneto.game{

	public class CoverNoticeAction : HttpAction
	{
		const string CoverNoticeTimeKey = "coverNTime";
		const string CoverNoticesKey = "coverNotice";
		public List<Notice> coverNotices;
        bool parseError = false;
        string parseMessage = string.Empty;

		public CoverNoticeAction (string name = "CoverNoticeAction"):base(name)
		{
			int time = 0;
			if(Save.HasKey(CoverNoticeTimeKey)){
				time = Save.GetInt(CoverNoticeTimeKey, 0);
			}

			param.Add(CoverNoticeTimeKey, time);
		}

		public override void _actionSuccess()
		{
			IDictionary<string, object> data = this.GetData();
            
			// coverNotices stays unchanged when the response has no notice list.
			if (data.ContainsKey (CoverNoticesKey)) {
				List<object> backs = data [CoverNoticesKey] as List<object>;
                Debug.Log("notice count: " + backs.Count);
                List<Notice> notices = new List<Notice>();
				for (int i = 0; i < backs.Count; i++) {
					
					object back = backs [i];
					// Each entry must be valid base64 holding a Notice message; otherwise the
					// exception stops processing of the remaining entries and of the time update.
					byte[] backBytes = Convert.FromBase64String (back.ToString ());
					MemoryStream noticeStream = new MemoryStream (backBytes);
					Notice notice = Serializer.Deserialize<Notice> (noticeStream);

					notices.Add (notice);
					noticeStream.Dispose ();
					noticeStream.Close ();
				}

				coverNotices = notices;
			}

			object cacheTime = null;
			data.TryGetValue (CoverNoticeTimeKey, out cacheTime);
			if (cacheTime != null) {
				// The saved time is parsed from the string form of the response value and must fit
				// in an int.
				Save.SetInt (CoverNoticeTimeKey, int.Parse(cacheTime.ToString ()));
				Save.SaveNow ();
			}
		}
	}
}
