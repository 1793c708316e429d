/*
 * Keeps the item spec files in sync with the server. _readyStart lists the local online item files
 * and sends the md5 values saved for them. The response text is parsed as JSON in which each file
 * name maps to base64 content and a matching "md5_" entry holds its md5. Each file is decoded and
 * written under ProtoItemManager's online save path. The md5 map is saved to local storage only
 * after every file succeeds, and parseSuccess and parseMessage report the outcome.
 */
using msgmodel;
using UnityEngine;
using System.Collections.Generic;
using System;
using obneto.game.tcp.pro;

namespace obneto.game
{
    public class ItemsService : HttpService
    {
        public static string save_key = "iu_items";
        const string urlEnd = "file";
        public const bool IsGzip = false;

        public ItemsService()
            : base()
        {
            this.command = "item/itemSpec/xml";
            timeout = 20;
        }

        public override void _readyStart(Dictionary<string, object> requestParams, Dictionary<string, object> requestData)
        {
            requestData.Add("lang", "cn");

            List<string> files = ProtoItemManager.ListOnlineFile();

            Dictionary<string, string> itemMapMD5 = new Dictionary<string, string>();
            // The md5 map is added even when it stays empty.
            requestData.Add("itemMapMD5", itemMapMD5);
            if (files.Count > 0)
            {
                Dictionary<string, object> md5Keys = load();
                for (int i = 0; i < files.Count; i++)
                {
                    string item_filename = FileUtils.GetSimpleName(files[i]);
                    // Keys are "md5_" plus the simple file name; e.g. a file named weapon looks up
                    // md5_weapon.
                    string md5Key = "md5_" + item_filename;
                    if (md5Keys.ContainsKey(md5Key))
                    {
                        itemMapMD5[md5Key] = md5Keys[md5Key].ToString();
                    }
                }
            }
        }

        Dictionary<string, object> load()
        {
            // Fully qualified because this class has its own Save method, which would otherwise
            // hide the storage class.
            string json = global::obneto.game.Save.GetString(save_key, string.Empty);
            if (string.IsNullOrEmpty(json))
            {
                return new Dictionary<string, object>();
            }
            
            // Gives null if the stored JSON is not an object.
            return MiniJSON.Deserialize(json) as Dictionary<string, object>;
        }

        public void Save(object obj)
        {
            string serialize = MiniJSON.Serialize(obj);
            global::obneto.game.Save.SetString(save_key, serialize);
        }


        public override void Start()
        {

            _readyStart(requestParams, requestData);
            HttpRemoting remoting = new HttpRemoting();
            // A text response is requested because _serviceSuccess parses remoting.text as JSON
            // itself.
            remoting.responseType = HttpRemoting.RESPONSE_TYPE_TEXT;
            remoting.gateway = HttpConfig.GetGatewayFile();

            remoting.command = this.command;
            remoting.timeout = this.timeout;
            remoting.requestObj = this.requestParams;
            remoting.callback = this._serviceFinished;

            remoting.Start();
        }

		public bool parseSuccess = true;
		public string parseMessage = string.Empty;
		public override void _serviceSuccess()
		{
            
			// Starts as failed so that every early return below leaves parseSuccess false with a
			// message set.
			parseSuccess = false;
			parseMessage = "数据解析失败";

            Dictionary<string, object> datacc = (Dictionary<string, object>)MiniJSON.Deserialize(remoting.text);

			if (datacc == null)
				return;

            string itemSavePath = ProtoItemManager.GetOnlineSavePath();

            Dictionary<string, object> md5KeyMap = load();
            int count = 0;

            string[] keys = new string[datacc.Count];
            datacc.Keys.CopyTo(keys, 0);
            for (int i = 0; i < keys.Length; i++)
            {
                string filename = keys[i];
                object content = datacc[filename];
                // md5 entries are only read alongside their file and are never written as files.
                if (filename.StartsWith("md5_"))
                {
                    continue;
                }
                string md5Key = "md5_" + filename;
                object md5Value = null;
                datacc.TryGetValue(md5Key,out md5Value);
                if (md5Value == null || string.IsNullOrEmpty(md5Value.ToString()))
                {
					parseMessage = "数据解析失败 " + md5Key + " not found";
					return;
                }

                // Names containing slashes or invalid file name characters, and "." or "..", are
                // refused, so writes stay directly inside the save path.
                if (!IsPlainFileName(filename))
                {
					parseMessage = filename + "保存失败";
					return;
                }

                string json = (string)content;
                bool isSuccess = false;

                byte[] data = Convert.FromBase64String(json);
                isSuccess = FileUtils.WriteBytes(string.Format("{0}/{1}", itemSavePath, filename), data);

                if (!isSuccess)
                {
					parseMessage = filename + "保存失败";
					return;
                }

                // The md5 is recorded only after its file is written. If a later file fails, the
                // map is never saved, so files already written keep their old stored md5 values.
                md5KeyMap[md5Key] = md5Value;
                count++;
            }

            // The saved map keeps earlier entries and adds or replaces only the md5s received now.
            Save(md5KeyMap);
            Debug.Log("dowload items. count:" + count);
			parseSuccess = true;
		}

        private static bool IsPlainFileName(string name)
        {
            if (string.IsNullOrEmpty(name) || name == "." || name == "..")
            {
                return false;
            }
            return name.IndexOfAny(new char[] { '/', '\\' }) < 0
                && name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
