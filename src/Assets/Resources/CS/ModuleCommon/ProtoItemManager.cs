using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using obneto.game.model;
using UnityEngine;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 静态表管理: 每张表一个文件 Model/I名s.bytes (protobuf 容器 I名s { repeated I名 list = 1 }),
    /// 行按 id 和 shortId 查找, 表按容器名分组 ("ILadders")
    /// </summary>
    public static class ProtoItemManager
    {
        #region 静态变量
        private static bool _init = false;
        private static Dictionary<object, object> _items; //包含 id and shortId
        private static Dictionary<string, IList> _groups; // key:容器名 value:表的行
        private static Dictionary<int, ILadder> _levelLadderDic;

        public static event Action onReady;

        private const string localPath = "Model";
        private const string onlinePath = "obneto-model";
        private const string CLS_NAMESPACE = "obneto.game.model.";
        // CDN: cdnCheckURL + cdnCheckFile 是 {"ILadders.bytes":"md5",...}, 表在 cdnResURL + onlinePath + "/" + 文件名
        private const string cdnCheckFile = "obneto-model.json";
        private const string cdnSaveKey = "iu_items_cdn";
        #endregion

        public static IEnumerator InitLocal()
        {
            if (_init)
            {
                yield break;
            }
            _init = true;
            Clear();

            float time = Time.realtimeSinceStartup;
            int count = 0;
            string[] files = Directory.GetFiles(Application.streamingAssetsPath + "/" + localPath, "*.bytes");
            Array.Sort(files, StringComparer.Ordinal);
            WWW[] wwws = new WWW[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                wwws[i] = new WWW("file://" + files[i]);
            }
            for (int i = 0; i < files.Length; i++)
            {
                yield return wwws[i];
                if (string.IsNullOrEmpty(wwws[i].error))
                {
                    count += Parse(files[i], wwws[i].bytes);
                }
                else
                {
                    Debug.LogError("item file error " + wwws[i].error + ", path = " + files[i]);
                }
            }
            Debug.LogFormat("load [local] item cache. time: {0:0.#}, count:{1}", Time.realtimeSinceStartup - time, count);
            Ready();
        }

        #region 静态方法

        public static void InitOnline()
        {
            _init = true;
            Clear();

            float time = Time.realtimeSinceStartup;
            int count = 0;
            List<string> onlineFiles = ListOnlineFile();
            for (int i = 0; i < onlineFiles.Count; i++)
            {
                count += Parse(onlineFiles[i], File.ReadAllBytes(onlineFiles[i]));
            }
            Debug.LogFormat("load [online] item cache. time: {0:0.#}, count:{1}", Time.realtimeSinceStartup - time, count);
            Ready();
        }

        public static string GetOnlineSavePath()
        {
            return Application.persistentDataPath + "/" + onlinePath;
        }

        public static List<string> ListOnlineFile()
        {
            List<string> files = new List<string>();
            if (Directory.Exists(GetOnlineSavePath()))
            {
                files.AddRange(Directory.GetFiles(GetOnlineSavePath(), "*.bytes"));
                files.Sort(StringComparer.Ordinal);
            }
            return files;
        }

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
            if (md5Map == null)
            {
                Debug.LogError("cdn check error " + check.error + ", url = " + gateway.cdnCheckURL + cdnCheckFile);
                yield return InitLocal();
                yield break;
            }

            Dictionary<string, object> savedMap = MiniJSON.Deserialize(Save.GetString(cdnSaveKey, "{}")) as Dictionary<string, object>;
            string savePath = GetOnlineSavePath();
            Directory.CreateDirectory(savePath);
            foreach (KeyValuePair<string, object> kv in md5Map)
            {
                string filePath = savePath + "/" + kv.Key;
                object savedMd5;
                if (kv.Key != Path.GetFileName(kv.Key)
                    || (savedMap.TryGetValue(kv.Key, out savedMd5) && savedMd5.Equals(kv.Value) && File.Exists(filePath)))
                {
                    continue;
                }
                WWW res = new WWW(gateway.cdnResURL + onlinePath + "/" + kv.Key);
                yield return res;
                if (!string.IsNullOrEmpty(res.error))
                {
                    Debug.LogError("cdn item error " + res.error + ", name = " + kv.Key);
                    yield return InitLocal();
                    yield break;
                }
                File.WriteAllBytes(filePath, res.bytes);
                savedMap[kv.Key] = kv.Value;
            }
            Save.SetString(cdnSaveKey, MiniJSON.Serialize(savedMap));
            InitOnline();
        }
        #endregion

        #region 解析protobuf
        private static int Parse(string path, byte[] bytes)
        {
            string clsSimple = Path.GetFileNameWithoutExtension(path);
            Type type = Type.GetType(CLS_NAMESPACE + clsSimple);
            if (type == null)
            {
                Debug.Log("class not found. cls = " + clsSimple);
                return 0;
            }
            object container;
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                container = ProtoBuf.Serializer.NonGeneric.Deserialize(type, stream);
            }
            IList list = (IList)type.GetProperty("list").GetValue(container, null);
            _groups[clsSimple] = list;
            if (list.Count == 0)
            {
                return 0;
            }
            Type itemType = list[0].GetType();
            System.Reflection.PropertyInfo idProp = itemType.GetProperty("id");
            System.Reflection.PropertyInfo shortIdProp = itemType.GetProperty("shortId");
            for (int i = 0; i < list.Count; i++)
            {
                object iItem = list[i];
                string id = (string)idProp.GetValue(iItem, null);
                if (!string.IsNullOrEmpty(id))
                {
                    _items[id] = iItem;
                    _items[(int)shortIdProp.GetValue(iItem, null)] = iItem;
                }
                else
                {
                    Debug.Log("id is null, cls = " + clsSimple);
                }
            }
            return list.Count;
        }
        #endregion

        private static void Clear()
        {
            _items = new Dictionary<object, object>();
            _groups = new Dictionary<string, IList>();
            _levelLadderDic = null;
        }

        /// <summary>
        /// 全部表加载完
        /// </summary>
        private static void Ready()
        {
            if (onReady != null)
            {
                onReady();
            }
        }

        #region 外部API
        private static object getIItem(object id)
        {
            if (!_init)
            {
                Debug.Log("ProtoItemManager not load");
                return null;
            }
            object iItem;
            if (!_items.TryGetValue(id, out iItem))
            {
                Debug.LogError("IItem not found, id = " + id);
            }
            return iItem;
        }

        public static T getIItem<T>(string id) where T : class
        {
            return getIItem((object)id) as T;
        }

        /// <summary>
        /// shortId
        /// </summary>
        public static T getIItem<T>(int shortId) where T : class
        {
            return getIItem((object)shortId) as T;
        }

        public static bool TryGetIItem<T>(int shortId, out T item) where T : class
        {
            item = getIItem<T>(shortId);
            return item != null;
        }

        /// <summary>
        /// 获得某个表的所有行, name 为容器名 ("ILadders"), T 为 List&lt;I名&gt;
        /// </summary>
        public static T getGroup<T>(string name) where T : class
        {
            if (!_init)
            {
                Debug.Log("ProtoItemManager not load");
                return null;
            }
            IList items;
            if (!_groups.TryGetValue(name, out items))
            {
                Debug.Log("Group not found, id = " + name);
            }
            return items as T;
        }

        public static ILadder GetLadderByLevel(int level)
        {
            if (_levelLadderDic == null)
            {
                _levelLadderDic = new Dictionary<int, ILadder>();
                List<ILadder> ladders = getGroup<List<ILadder>>("ILadders");
                for (int i = 0; ladders != null && i < ladders.Count; i++)
                {
                    _levelLadderDic[ladders[i].level] = ladders[i];
                }
            }
            ILadder ladder;
            _levelLadderDic.TryGetValue(level, out ladder);
            return ladder;
        }

        public static int LaddersCount()
        {
            List<ILadder> ladders = getGroup<List<ILadder>>("ILadders");
            return ladders == null ? 0 : ladders.Count;
        }

        public static void ClearLevelLadderDic()
        {
            _levelLadderDic = null;
        }
        #endregion
    }
}
