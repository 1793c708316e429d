/*
 * Loads all static tables, either from the bundled StreamingAssets folder or from files saved by
 * the CDN sync. Each file name selects the protobuf container type. Parse stores that container's
 * list in _groups and indexes each row by id and by shortId in one shared map. The lookup methods
 * return null until a load has set _init. They also return null for missing keys and for rows of
 * another type. onReady fires at the end of each completed load.
 */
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
    public static partial class ProtoItemManager
    {
        #region 静态变量
        /// <summary>
        /// Set at the start of a load. InitLocal does nothing if it is already set, while
        /// InitOnline ignores it and replaces all tables.
        /// </summary>
        private static bool _init = false;
        /// <summary>
        /// String ids and boxed int shortIds share this map; "5" and 5 are different keys. Across
        /// all tables, the same key from a file later in ordinal name order overwrites the earlier
        /// one.
        /// </summary>
        private static Dictionary<object, object> _items; //包含 id and shortId
        private static Dictionary<string, IList> _groups; // key:容器名 value:表的行
        /// <summary>
        /// Lazy level-to-ladder index. Clear and ClearLevelLadderDic drop it so it is rebuilt from
        /// the current tables.
        /// </summary>
        private static Dictionary<int, ILadder> _levelLadderDic;

        /// <summary>
        /// Raised after every full load, so a subscriber can be called once for the local load and
        /// again for an online reload.
        /// </summary>
        public static event Action onReady;

        private const string localPath = "Model";
        private const string onlinePath = "obneto-model";
        /// <summary>
        /// The trailing dot lets a file name be appended directly: ILadders.bytes becomes
        /// obneto.game.model.ILadders.
        /// </summary>
        private const string CLS_NAMESPACE = "obneto.game.model.";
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
            // All reads start before any is awaited, so they load side by side. Results are parsed
            // in sorted order, so overwritten keys resolve the same way on every run.
            WWW[] wwws = new WWW[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                wwws[i] = new WWW("file://" + files[i]);
            }
            for (int i = 0; i < files.Length; i++)
            {
                yield return wwws[i];
                // A file that fails to read is logged and skipped; the other tables still load.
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
            // Unlike InitLocal, this reads the files synchronously, in sorted order.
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

        #endregion

        #region 解析protobuf
        private static int Parse(string path, byte[] bytes)
        {
            string clsSimple = Path.GetFileNameWithoutExtension(path);
            Type type = Type.GetType(CLS_NAMESPACE + clsSimple);
            // Files with no matching model class add no group and no rows.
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
            // Every container type is expected to expose its rows as a property named "list".
            IList list = (IList)type.GetProperty("list").GetValue(container, null);
            _groups[clsSimple] = list;
            // An empty table is still registered as an empty group, but its row type cannot be
            // taken from list[0], so indexing stops here.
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
                // Both properties are read through reflection on the first row's type, so id must
                // be a string and shortId an int.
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
            // The count includes rows that were skipped for having no id.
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
            // A missing key is logged, and null is returned through iItem.
            if (!_items.TryGetValue(id, out iItem))
            {
                Debug.LogError("IItem not found, id = " + id);
            }
            return iItem;
        }

        public static T getIItem<T>(string id) where T : class
        {
            // Casting to object selects the non-generic overload. The `as T` returns null when the
            // key belongs to a row of another type, for example a shortId from a different table.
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
            // A missing group returns null, and so does a group whose list is not of type T.
            if (!_groups.TryGetValue(name, out items))
            {
                Debug.Log("Group not found, id = " + name);
            }
            return items as T;
        }

        public static ILadder GetLadderByLevel(int level)
        {
            // Built once from the ILadders group. If the tables are not loaded, an empty map is
            // cached and stays until it is cleared.
            if (_levelLadderDic == null)
            {
                _levelLadderDic = new Dictionary<int, ILadder>();
                List<ILadder> ladders = getGroup<List<ILadder>>("ILadders");
                for (int i = 0; ladders != null && i < ladders.Count; i++)
                {
                    // For rows with the same level, the later row wins.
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
            // Call after the tables change, so the next level lookup rebuilds the index.
            _levelLadderDic = null;
        }
        #endregion
    }
}
