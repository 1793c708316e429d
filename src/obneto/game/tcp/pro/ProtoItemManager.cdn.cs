/*
 * Coroutine that syncs the table files with a CDN. It downloads a JSON map of file name to md5 and
 * compares it with the map saved in Save from the last run. It then downloads only the files that
 * changed or are missing, checks each download's md5, and writes it under the persistent save
 * path. After that it loads everything with InitOnline. Any failure falls back to the bundled
 * tables through InitLocal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

namespace obneto.game.tcp.pro
{
    public static partial class ProtoItemManager
    {
        // CDN: cdnCheckURL + cdnCheckFile 是 {"ILadders.bytes":"md5",...}, 表在 cdnResURL + onlinePath + "/" + 文件名
        private const string cdnCheckFile = "obneto-model.json";
        private const string cdnSaveKey = "iu_items_cdn";

        /// <summary>
        /// 从 CDN 更新表: 比较 md5, 下载有变化的表到 GetOnlineSavePath() 再 InitOnline; 检查或下载失败用本地表
        /// </summary>
        public static IEnumerator LoadItemsOnCDN()
        {
            Gateway gateway = GatewayUtil.GetGateway();
            WWW check = new WWW(gateway.cdnCheckURL + cdnCheckFile);
            yield return check;
            Dictionary<string, object> md5Map = null;
            if (string.IsNullOrEmpty(check.error))
            {
                md5Map = MiniJSON.Deserialize(check.text) as Dictionary<string, object>;
            }
            // md5Map is null both when the request failed and when the JSON is not an object.
            if (md5Map == null)
            {
                Debug.LogError("cdn check error " + check.error + ", url = " + gateway.cdnCheckURL + cdnCheckFile);
                yield return InitLocal();
                yield break;
            }

            // The saved map records the md5 of each file already on disk. The default "{}" gives
            // an empty map, so the first run downloads every file.
            Dictionary<string, object> savedMap = MiniJSON.Deserialize(Save.GetString(cdnSaveKey, "{}")) as Dictionary<string, object>;
            string savePath = GetOnlineSavePath();
            Directory.CreateDirectory(savePath);
            foreach (KeyValuePair<string, object> kv in md5Map)
            {
                string filePath = savePath + "/" + kv.Key;
                object savedMd5;
                // A key that contains directory parts is skipped, so every write stays directly
                // inside savePath. A file is also skipped when its saved md5 equals the CDN value
                // and the file is still on disk.
                if (kv.Key != Path.GetFileName(kv.Key)
                    || (savedMap.TryGetValue(kv.Key, out savedMd5) && savedMd5.Equals(kv.Value) && File.Exists(filePath)))
                {
                    continue;
                }
                WWW res = new WWW(gateway.cdnResURL + onlinePath + "/" + kv.Key);
                yield return res;
                // One bad file aborts the whole update. Files written earlier stay on disk, but
                // the saved map is not stored, so the next run downloads them again.
                if (!string.IsNullOrEmpty(res.error) || !Md5Matches(res.bytes, kv.Value))
                {
                    Debug.LogError("cdn item error " + res.error + ", name = " + kv.Key);
                    yield return InitLocal();
                    yield break;
                }
                File.WriteAllBytes(filePath, res.bytes);
                savedMap[kv.Key] = kv.Value;
            }
            // The map is stored only after every download has passed.
            Save.SetString(cdnSaveKey, MiniJSON.Serialize(savedMap));
            // InitOnline loads every .bytes file in the save directory, including any file no
            // longer listed in the CDN map.
            InitOnline();
        }

        private static bool Md5Matches(byte[] bytes, object expected)
        {
            using (MD5 md5 = MD5.Create())
            {
                // The hash is uppercase hex without dashes and is compared ignoring case. A
                // non-string expected value becomes null and never matches.
                string hex = BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", "");
                return string.Equals(hex, expected as string, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
