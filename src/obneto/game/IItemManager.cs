/*
 * Loads item definitions from JSON text files into static lookup tables and serves them by id,
 * short id or group. Each file is a JSON object whose keys are class names under CLS_NAMESPACE and
 * whose values are arrays of item objects. ParseJsonText creates an instance of that class per
 * entry, fills it with parseJsonObj and indexes it. InitLocal reads streaming-asset and patch
 * files as a coroutine, while InitOnline and InitOnlineCo read the persistent online folder at
 * once; each path ends in Ready, which builds the damage table from the IDamageCalc group. The
 * lookup methods check only _init, which is set before loading finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using obneto.game.oldmodel;
using UnityEngine;

namespace obneto.game
{
    public static class IItemManager
    {
        #region 静态变量
        /// <summary>
        /// Set as soon as loading starts, not when it ends, so lookups made during InitLocal's
        /// coroutine see partly filled maps.
        /// </summary>
        private static bool _init = false;
        /// <summary>
        /// Each item is stored twice: under its string id and under its boxed int shortId. Keys
        /// compare by object equality, so the string "101" and the int 101 are different keys.
        /// </summary>
        private static Dictionary<object, AbstractIItem> _items; //包含 id and shortId
        /// <summary>
        /// Items per class name in parse order; a later file adds to the same list.
        /// </summary>
        private static Dictionary<string, List<AbstractIItem>> _groups; // key:类名 value:群组信息

        #endregion

        /// <summary>
        /// Runs once: a second call returns at once. Callers must wait on the returned enumerator
        /// before using the lookups.
        /// </summary>
        public static IEnumerator InitLocal()
        {
            if (_init)
            {
                yield break;
            }
            _init = true;
            _items = new Dictionary<object, AbstractIItem>();
            _groups = new Dictionary<string, List<AbstractIItem>>();

            yield return Scheduler.StartCoroutin(parseLocal());
        }

        #region 静态方法

        /// <summary>
        /// Unlike InitLocal there is no guard: each call replaces both maps and rereads every
        /// online file.
        /// </summary>
        public static void InitOnline()
        {
            _init = true;
            _items = new Dictionary<object, AbstractIItem>();
            _groups = new Dictionary<string, List<AbstractIItem>>();

            ParseOnline();
        }


        // Online
        private static void ParseOnline()
        {
            // The elapsed seconds are used only for the log line.
            float time = Time.realtimeSinceStartup;
            int count = 0;
            List<string> onlineFiles = ListOnlineFile();
            for (int i = 0; i < onlineFiles.Count; i++)
            {
                string name = onlineFiles[i];
                string text = FileUtils.ReadGzipText(name);
                int _count = ParseJsonText(name, text);
                count += _count;
            }
            UnityEngine.Debug.LogFormat("load [online] item cache. time: {0:0.#}, count:{1}", Time.realtimeSinceStartup - time, count);
            Ready();
        }

        public static string GetOnlineSavePath()
        {
            return App.GetPersistentDataPath(onlinePath);
        }
        public static List<string> ListOnlineFile()
        {
            return FileUtil.listFile(GetOnlineSavePath(), ".bytes");
        }
        #endregion


        #region 解析JSON文本
        /// <summary>
        /// Returns how many items were registered from this file; text that is not a JSON object
        /// gives 0.
        /// </summary>
        private static int ParseJsonText(string name, string text)
        {
            Dictionary<string, object> json = MiniJSON.Deserialize(text) as Dictionary<string, object>;
            if (json == null)
            {
                Debug.Log("item text parse json error. name = " + name);
                return 0;
            }
            int count = 0;
            foreach (KeyValuePair<string, object> ksSec in json)
            {
                string clsSimple = ksSec.Key;
                string cls = CLS_NAMESPACE + clsSimple;
                Type type = ReflectUtil.GetType(cls);
                if (type == null)
                {
                    Debug.Log("class not found. cls = " + clsSimple);
                    // An unknown class name ends this file with 0 and skips its remaining
                    // sections, while items from earlier sections stay registered but are not
                    // counted.
                    return 0;
                }

                List<AbstractIItem> groups;
                // Group lists persist across files, so the same class name in two files fills one
                // list.
                if (!_groups.TryGetValue(clsSimple, out groups))
                {
                    groups = new List<AbstractIItem>();
                    _groups[clsSimple] = groups;
                }

                List<object> arr = ksSec.Value as List<object>;
                for (int i = 0; i < arr.Count; i++)
                {
                    Dictionary<string, object> json_item = arr[i] as Dictionary<string, object>;
                    // Every item object needs both an id and a shortId key; a missing one makes
                    // the indexer throw KeyNotFoundException.
                    string id = json_item["id"].ToString();
                    int shortId = Convert.ToInt32(json_item["shortId"]);
                    AbstractIItem iItem = (AbstractIItem)Activator.CreateInstance(type);
                    iItem.parseJsonObj(json_item);

                    // Set after parseJsonObj, so the section name always decides the group id.
                    iItem.groupId = clsSimple;
                    // An empty id skips registration, although the instance was already created
                    // and filled.
                    if (!string.IsNullOrEmpty(id))
                    {
                        groups.Add(iItem);
                        // map
                        _items[id] = iItem;
                        // Indexer assignment lets a later duplicate id or shortId replace the
                        // earlier map entry, while the group list keeps both. An item with id
                        // "sword" and shortId 101 is reachable by getIItem("sword") and by
                        // getIItem(101).
                        _items[shortId] = iItem;
                        count++;
                    }
                    else
                    {
                        Debug.Log("id is null, name = " + iItem.name);
                    }

                }
            }
            return count;
        }
        #endregion


        /// <summary>
        /// Same steps as InitOnline, visible only inside the assembly.
        /// </summary>
        internal static void InitOnlineCo()
        {
            _init = true;
            _items = new Dictionary<object, AbstractIItem>();
            _groups = new Dictionary<string, List<AbstractIItem>>();

            ParseOnline();
        }



        //////////////// local /////////////////
        private static IEnumerator parseLocal()
        {
            float time = Time.realtimeSinceStartup;
            string path = "ralratec/Model";
            int count = 0;
            List<string> modelPathList = FileUtil.listStreamingAssetsFile(path, ".bytes");
            // Unless loadStreamingOnly is set, patch-folder files not already listed are appended
            // after the streaming files. Their names are built as "ralratec/Model/" plus the file
            // name so they match the streaming entries.
            if (!App.loadStreamingOnly)
            {
                string[] patchModelPath = FileUtils.GetFiles(App.GetPatchPath(path), "*.bytes");
                for (int i = 0; i < patchModelPath.Length; i++)
                {
                    string name = path + "/" + FileUtils.GetFileName(patchModelPath[i]);
                    if (!modelPathList.Contains(name))
                    {
                        modelPathList.Add(name);
                    }
                }
            }
            for (int i = 0; i < modelPathList.Count; i++)
            {
                string name = modelPathList[i];
                OutValue outValue = OutValue.Acquire();
                // Waits for each file before parsing it, so files are parsed one at a time in list
                // order.
                yield return Scheduler.StartCoroutin(FileUtil.readPatchOrStreamingGzipTextInCo(name, outValue));
                string text = OutValue.GetValue<string>(outValue);
                int _count = ParseJsonText(name, text);
                count += _count;
            }
            UnityEngine.Debug.LogFormat("load [local] item cache. time: {0:0.#}, count:{1}", Time.realtimeSinceStartup - time, count);
            Ready();
        }

        #region 外部API
        /// <summary>
        /// Before any Init call this logs and returns false. The id's runtime type must match how
        /// it was stored: string for id, int for shortId.
        /// </summary>
        public static bool hasIItem(object id)
        {
            if (!_init)
            {
                Debug.Log("IItemManager not load");
                return false;
            }
            return _items.ContainsKey(id);
        }

        /// <summary>
        /// id支持 shortId
        /// </summary>
        public static AbstractIItem getIItem(object id)
        {
            if (!_init)
            {
                Debug.Log("IItemManager not load");
                return null;
            }
            AbstractIItem iItem;
            if (!_items.TryGetValue(id, out iItem))
            {
                // A miss is logged as an error and null is returned.
                UnityEngine.Debug.LogError("IItem not found, id = " + id);
            }
            return iItem;
        }

        public static T getIItem<T>(string id) where T : AbstractIItem
        {
            // as T gives null when the item exists but has another type.
            return getIItem(id) as T;
        }

        public static T getIItem<T>(int id) where T : AbstractIItem
        {
            return getIItem(id) as T;
        }

        /// <summary>
        /// 获得某个分组的所有Item
        /// </summary>
        /// <param name="groupId">分组ID</param>
        public static List<AbstractIItem> getGroup(string groupId)
        {
            if (!_init)
            {
                Debug.Log("IItemManager not load");
                return null;
            }
            List<AbstractIItem> items;
            if (!_groups.TryGetValue(groupId, out items))
            {
                Debug.Log("Group not found, id = " + groupId);
            }
            // Returns the stored group list itself, not a copy, or null when the group is missing.
            return items;
        }

        #endregion

        /// <summary>
        /// Null until Ready runs, so GetDamageCalc needs one of the Init paths to have finished.
        /// </summary>
        private static Dictionary<string, float> _damageCalc;

        public static float GetDamageCalc(int weaponType, int armorType)
        {
            // The key is weaponType and armorType joined by an underscore, so weapon 2 against
            // armor 1 looks up "2_1"; a miss is logged and returns 0.
            var key = weaponType + "_" + armorType;
            if (_damageCalc.ContainsKey(key))
            {
                return _damageCalc[key];
            }
            else
            {
                Debug.Log("IDamageCalc not found. weaponType = " + weaponType + ", armorType" + armorType);
            }
            return 0;
        }

        /// <summary>
        /// 全局资源都加载完，做一些数据收集工作
        /// </summary>
        private static void Ready()
        {
            // Rebuilt on each load. The IDamageCalc group must exist, because getGroup otherwise
            // returns null and list.Count throws.
            _damageCalc = new Dictionary<string, float>();
            var list = getGroup("IDamageCalc");
            for (int i = 0; i < list.Count; i++)
            {
                IDamageCalc temp = list[i] as IDamageCalc;
                // Each row fills armor columns 0 to 4 for its attackType in the order no armor,
                // light, heavy, wall and hero; a later row with the same attackType overwrites the
                // earlier values.
                _damageCalc[temp.attackType + "_" + 0] = temp.noArmor;
                _damageCalc[temp.attackType + "_" + 1] = temp.lightArmor;
                _damageCalc[temp.attackType + "_" + 2] = temp.heavyArmor;
                _damageCalc[temp.attackType + "_" + 3] = temp.wallArmor;
                _damageCalc[temp.attackType + "_" + 4] = temp.heroArmor;
            }
        }


        /// <summary>
        /// Folder under the persistent data path that the online loaders list and read.
        /// </summary>
        private const string onlinePath = "obneto-model";
        /// <summary>
        /// Prefix that turns a section name into a full type name, so "IDamageCalc" becomes
        /// "obneto.game.oldmodel.IDamageCalc".
        /// </summary>
        private const string CLS_NAMESPACE = "obneto.game.oldmodel.";

    }
}
