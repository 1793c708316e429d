/*
 * Maps objects to and from MiniJSON trees by reflection. It combines declared C# properties with a
 * _props dictionary that holds any name the type does not declare. Writing goes toJsonString, then
 * getJsonObj, then _parseObjectIntoJsonObj, which walks lists, dictionaries and AsObject values
 * into ArrayList and Dictionary<string, object> containers, skipping names in excludes, before
 * MiniJSON.Serialize runs. Reading goes parseJsonStr, then parseJsonObj, then
 * parseJsonObjIntoObject, which routes each value by its key into SetProperty or into the typed
 * list and dictionary fillers. Collection properties are filled in place, so they must already
 * hold an instance before reading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace obneto.game
{
    /// <summary>
    /// Values reachable as declared properties of the runtime type are read and written through
    /// reflection, and any other key lives in _props. Of the IDictionary members, the indexer,
    /// ContainsKey and TryGetValue go through GetProperty and SetProperty, while the rest throw
    /// NotSupportedException or return fixed values.
    /// </summary>
    public class AsObject : IDictionary<string, object>
    {
        /// <summary>
        /// Receives every key that SetProperty cannot match to a declared property. When the writer
        /// reaches this property, it merges the entries into the same JSON object as the declared
        /// properties instead of nesting them under "_props".
        /// </summary>
        public Dictionary<string, object> _props { get; set; }

        /// <summary>
        /// 不序列化的属性列表
        /// </summary>
        public List<string> excludes;

        /// <summary>
        /// The writer skips the listed names: the IDictionary members Keys, Values, Count and
        /// IsReadOnly, the indexer (whose reflected property name is Item), plus excludes and
        /// class. Because the list is public, more names can be added after construction.
        /// </summary>
        public AsObject()
        {
            excludes = new List<string>();
            excludes.Add("excludes");
            excludes.Add("class");
            excludes.Add("Keys");
            excludes.Add("Values");
            excludes.Add("Count");
            excludes.Add("IsReadOnly");
            excludes.Add("Item");
            // SetProperty, GetProperty(key, out value) and GetProperValue use _props without a
            // null check, so it must exist before any of them runs.
            _props = new Dictionary<string, object>();
        }

        /// <summary>
        /// Not listed in excludes, so it is written like any other declared property, and a null
        /// uid is written as a null entry.
        /// </summary>
        public string uid { get; set; }

        /// <summary>
        /// Only AsObject and Dictionary&lt;string, object&gt; are handled. A dictionary is
        /// serialized as it is, without the reflection walk, and any other input, null included,
        /// gives an empty string.
        /// </summary>
        public static string ToJsonString(object obj)
        {
            string str = string.Empty;
            if (obj is AsObject)
            {
                AsObject asObj = (AsObject)obj;
                return asObj.toJsonString();
            }
            else if (obj is Dictionary<string, object>)
            {
                return MiniJSON.Serialize(obj);
            }
            return str;
        }

        public string toJsonString()
        {
            object obj = getJsonObj();
            return MiniJSON.Serialize(obj);
        }

        /// <summary>
        /// Starts the walk with no container and no key, so the root call creates the
        /// Dictionary&lt;string, object&gt; that receives this object's properties.
        /// </summary>
        public object getJsonObj()
        {
            return _parseObjectIntoJsonObj(this, null, null);
        }

        /// <summary>
        /// A List&lt;object&gt; yields a new ArrayList, an AsObject or Dictionary&lt;string,
        /// object&gt; yields a new dictionary, and a scalar yields null because the last branch
        /// needs both a key and a container.
        /// </summary>
        public object getJsonObj(object obj)
        {
            return _parseObjectIntoJsonObj(obj, null, null);
        }

        /// <summary>
        /// 解析某个对象为可序列化的对象
        /// </summary>
        private object _parseObjectIntoJsonObj(object obj, object json, string key)
        {
            // json is the container being written into and key is the name for a nested container.
            // With json null a new root container is made; with a key a new child is added to the
            // parent dictionary under that key; with neither, values go straight into json. The
            // container written into is returned, and only the root callers use that return value.
            if (obj is List<object>)
            {
                if (json == null) { json = new ArrayList(); }
                else if (key != null) { ArrayList inList = new ArrayList(); (json as Dictionary<string, object>).Add(key, inList); json = inList; }
                List<object> listObj = obj as List<object>;
                int listCount = listObj.Count;
                if (listCount > 0)
                {
                    for (int i = 0; i < listObj.Count; i++)
                    {
                        object childObj = listObj[i];
                        // Only List<object>, Dictionary<object, object> and AsObject children are
                        // walked again with the same list container. Anything else, a
                        // Dictionary<string, object> included, is inserted unchanged at index i.
                        if (childObj is List<object> || childObj is Dictionary<object, object> || childObj is AsObject)
                        {
                            _parseObjectIntoJsonObj(childObj, json, null);
                        }
                        else
                        {
                            _parseBaseTypeIntoJsonObj(childObj, json, null, i);
                        }
                    }
                }
                else
                {
                    // The empty ArrayList has already been created or attached under key, so an
                    // empty list is still written as an empty array.
                    return json;
                }

            }
            else if (obj is AsObject)
            {
                // Same container rules as the list branch, with a Dictionary<string, object> as
                // the new container.
                if (json == null) { json = new Dictionary<string, object>(); }
                else if (key != null) { Dictionary<string, object> inJson = new Dictionary<string, object>(); (json as Dictionary<string, object>).Add(key, inJson); json = inJson; }
                PropertyInfo[] properties = ReflectUtil.GetProperties(obj.GetType());
                AsObject asObject = obj as AsObject;
                for (int i = 0; i < properties.Length; i++)
                {
                    PropertyInfo property = properties[i];
                    // Uses the excludes list of the object being walked, so a nested AsObject is
                    // filtered by its own list, not by the root's.
                    if (!asObject.excludes.Contains(property.Name))
                    {
                        // _props is walked with a null key, so its entries land beside the
                        // declared properties: uid "u1" plus _props {hp: 3} gives {"uid": "u1",
                        // "hp": 3, ...}.
                        if (property.Name.Equals("_props"))
                        {
                            _parseObjectIntoJsonObj(property.GetValue(obj, null), json, null);
                        }
                        else
                            _parseObjectIntoJsonObj(property.GetValue(obj, null), json, property.Name);
                    }
                }
            }
            else if (obj is Dictionary<string, object>)
            {
                // At the root this creates the container. With a key, the entries go into a new
                // child dictionary added under that key; otherwise they are merged into json
                // itself.
                if (json == null) { json = new Dictionary<string, object>(); }
                Dictionary<string, object> objDic = obj as Dictionary<string, object>;
                Dictionary<string, object> jDic = json as Dictionary<string, object>;
                Dictionary<string, object> inDic = null;
                if (key != null)
                {
                    inDic = new Dictionary<string, object>();
                    jDic.Add(key, inDic);
                }
                else
                {
                    inDic = jDic;
                }
                if (objDic.Count > 0)
                {
                    // Each value is walked with its own key, so scalars are added through the last
                    // branch and containers nest under their key.
                    string[] keys = new string[objDic.Keys.Count];
                    objDic.Keys.CopyTo(keys, 0);
                    for (int i = 0; i < keys.Length; i++)
                    {
                        _parseObjectIntoJsonObj(objDic[keys[i]], inDic, keys[i]);
                    }
                }
            }
            else if (key != null && json != null)
            {
                _parseBaseTypeIntoJsonObj(obj, json, key, 0);
            }
            return json;
        }

        /// <summary>
        /// 解析基本类型对象
        /// </summary>
        private void _parseBaseTypeIntoJsonObj(object obj, object json, string key, int arrayIndex)
        {
            if (key == null)
            {
                if (json == null) { json = new ArrayList(); }
                IList list = json as IList;
                list.Insert(arrayIndex, obj);
            }
            else
            {
                if (json == null) { json = new Dictionary<string, object>(); }
                Dictionary<string, object> jDic = json as Dictionary<string, object>;
                jDic.Add(key, obj);
            }

        }

        #region paser to AsObject 
        /// <summary>
        /// 将解析为字典或者数组的数据映射到AsObject对象
        /// </summary>
        /// <param name="data">解析后的数据</param>
        public virtual bool parseAsObject(object data)
        {
            // Returns false for null, or for a value that is neither AsObject, Dictionary<string,
            // object> nor List<object>; any handled input returns true however much was mapped.
            if (data == null)
            {
                return false;
            }
            if (data is AsObject)
            {
                AsObject obj = data as AsObject;
                // After this assignment both objects hold the same List instance, so a later
                // change to either excludes list affects both.
                obj.excludes = this.excludes;
                // parseJsonObj then takes the AsObject branch and copies each readable property of
                // the source by name.
                this.parseJsonObj(obj);
            }
            else if (data is Dictionary<string, object> || data is List<object>)
            {
                this.parseJsonObj(data);
            }
            else
            {
                Debug.Log("AsObject.parseAsObject asObj == null");
                return false;
            }
            return true;
        }

        public bool parseJsonStr(string jsonStr)
        {
            // Returns false when MiniJSON gives null for the text; otherwise mapping starts at the
            // root with no key.
            object obj = MiniJSON.Deserialize(jsonStr);
            return this.parseJsonObj(obj);
        }
        public bool parseJsonObj(object jsonObj)
        {
            if (jsonObj == null)
            {
                return false;
            }
            // A null target key marks the root. There, only a dictionary is spread into its keys;
            // a root list or scalar reaches SetProperty with a null key and is ignored.
            parseJsonObjIntoObject(this, jsonObj, null);
            return true;
        }

        /// <summary>
        /// Routes one JSON value to the target member named targetKey. Null and scalars go straight
        /// to SetProperty. Lists and dictionaries also go to SetProperty unless the member already
        /// holds one of the nested generic collection types, which get dedicated fillers. An
        /// AsObject source is copied property by property.
        /// </summary>
        public static void parseJsonObjIntoObject(AsObject target, object jsonObj, string targetKey)
        {
            if (jsonObj == null)
            {
                // Null never clears a declared property: SetProperty ignores null for declared
                // properties and a null key, so only an undeclared key gets a null entry in
                // _props.
                target.SetProperty(targetKey, null);
            }
            else if (jsonObj is List<object>)
            {
                // The member's current value, not its declared type, decides the route, so a
                // nested list property that is still null goes down the plain SetProperty path.
                object listPro = _getTargetPropertyValue(target, targetKey);
                if (!(listPro is List<List<int>> || listPro is List<List<float>> || listPro is List<List<string>>
                    || listPro is List<Dictionary<string, int>> || listPro is List<Dictionary<string, float>> || listPro is List<Dictionary<string, string>>))//不包含泛型，则代表 List<对象> 或 数值类型，如 List<int> List<string> 
                {
                    List<object> jsonArray = jsonObj as List<object>;
                    target.SetProperty(targetKey, jsonArray);
                }
                else
                {
                    //List<List<string>> List<List<int>> List<List<float>> 类型结构，按值类型解析情况
                    Type type = ReflectUtil.GetType(target.GetType().FullName);
                    PropertyInfo property = type.GetProperty(targetKey);
                    IList pro = property.GetValue(target, null) as IList;
                    IList jsonArrayE = jsonObj as IList;
                    // Appends into the collection the property already holds, so the property must
                    // be initialized beforehand, and earlier elements are kept.
                    _parseJsonObjectToList(pro, jsonArrayE);
                }
            }
            else if (jsonObj is Dictionary<string, object>)
            {
                // As in the list branch, the member's current value chooses between the
                // nested-collection filler and the plain path.
                object dicPro = _getTargetPropertyValue(target, targetKey);
                if (jsonObj is Dictionary<string, int> || jsonObj is Dictionary<string, float>
                    || jsonObj is Dictionary<string, long> || jsonObj is Dictionary<string, string>) //基本类型
                {
                    Dictionary<string, object> jsonDic = jsonObj as Dictionary<string, object>;
                    target.SetProperty(targetKey, jsonDic);
                }
                else if (dicPro is Dictionary<string, List<int>> || dicPro is Dictionary<string, List<float>> || dicPro is Dictionary<string, List<string>>
                    || dicPro is Dictionary<string, Dictionary<string, int>> || dicPro is Dictionary<string, Dictionary<string, float>> || dicPro is Dictionary<string, Dictionary<string, string>>) ////Dictionary<string, List<int>>，Dictionary<string, List<float>>，Dictionary<string, List<string>> // Dictionary<string, Dictionary<string, int>>，Dictionary<string, Dictionary<string, float>>，Dictionary<string, Dictionary<string, string>> 类型结构，按值类型解析情况
                {
                    Type type = ReflectUtil.GetType(target.GetType().FullName);
                    PropertyInfo property = type.GetProperty(targetKey);
                    IDictionary pro = property.GetValue(target, null) as IDictionary;
                    IDictionary jsonDic = jsonObj as IDictionary;
                    _parseJsonObjectToDic(pro, jsonDic);
                    // Returns here so the dictionary is not also passed to SetProperty below.
                    return;
                }

                //普通字典结构
                Dictionary<string, object> jDic = jsonObj as Dictionary<string, object>;
                // With a key, the whole dictionary goes to SetProperty. At the root, each entry is
                // mapped under its own key, e.g. {"uid": "a", "hp": 5} sets the declared uid and,
                // with no hp property, sets _props["hp"] = 5.
                if (targetKey != null)
                {
                    target.SetProperty(targetKey, jDic);
                }
                else
                {
                    string[] keys = new string[jDic.Keys.Count];
                    jDic.Keys.CopyTo(keys, 0);
                    for (int i = 0; i < keys.Length; i++)
                    {
                        parseJsonObjIntoObject(target, jDic[keys[i]], keys[i]);
                    }
                }
            }
            else if (jsonObj is AsObject)
            {
                // Copies from another AsObject through its public properties and does not consult
                // excludes. The source's _props property arrives under the name _props, so
                // SetProperty adds its entries into the target's _props.
                Type type = ReflectUtil.GetType(jsonObj.GetType().FullName);
                PropertyInfo[] props = type.GetProperties();
                for (int i = 0; i < props.Length; i++)
                {
                    // Indexers need arguments, and reading them without any would throw, so they
                    // are skipped.
                    if (props[i].GetIndexParameters().Length > 0) { continue; }
                    object jValue = props[i].GetValue(jsonObj, null);
                    parseJsonObjIntoObject(target, jValue, props[i].Name);
                }
            }
            else
            {
                target.SetProperty(targetKey, jsonObj);
            }
        }

        private static object _getTargetPropertyValue(AsObject target, string targetKey)
        {
            // Returns null for an empty key or for a name the type does not declare, so callers
            // then route the value by its JSON shape alone.
            if (string.IsNullOrEmpty(targetKey)) { return null; }
            PropertyInfo property = ReflectUtil.GetType(target.GetType().FullName).GetProperty(targetKey);
            return property == null ? null : property.GetValue(target, null);
        }

        /// <summary>
        /// 解析为基于字典的复杂结构类型
        /// </summary>
        private static void _parseJsonObjectToDic(IDictionary pro, IDictionary jsonDic)
        {
            // Adds one converted entry to pro for each key of the JSON dictionary, choosing the
            // conversion from pro's runtime type. int and float values use unboxing casts, which
            // need each value boxed as exactly that type (a boxed long or double throws
            // InvalidCastException); string values use ToString. IDictionary.Add throws if pro
            // already holds the key.
            string[] keys = new string[jsonDic.Keys.Count];
            jsonDic.Keys.CopyTo(keys, 0);
            for (int i = 0; i < keys.Length; i++)
            {
                string key = keys[i];
                if (pro is Dictionary<string, List<int>>)
                {
                    IList subList = jsonDic[key] as IList;
                    List<int> subListTarget = new List<int>();
                    for (int j = 0; j < subList.Count; j++)
                    {
                        subListTarget.Add((int)subList[j]);
                    }
                    pro.Add(key, subListTarget);
                }
                else if (pro is Dictionary<string, List<float>>)
                {
                    IList subList = jsonDic[key] as IList;
                    List<float> subListTarget = new List<float>();
                    for (int j = 0; j < subList.Count; j++)
                    {
                        subListTarget.Add((float)subList[j]);
                    }
                    pro.Add(key, subListTarget);
                }
                else if (pro is Dictionary<string, List<string>>)
                {
                    IList subList = jsonDic[key] as IList;
                    List<string> subListTarget = new List<string>();
                    for (int j = 0; j < subList.Count; j++)
                    {
                        subListTarget.Add(subList[j].ToString());
                    }
                    pro.Add(key, subListTarget);
                }
                else if (pro is Dictionary<string, Dictionary<string, int>>)
                {
                    IDictionary subList = jsonDic[key] as IDictionary;
                    Dictionary<string, int> subListTarget = new Dictionary<string, int>();
                    string[] subListkeys = new string[subList.Keys.Count];
                    subList.Keys.CopyTo(subListkeys, 0);
                    for (int j = 0; j < subListkeys.Length; j++)
                    {
                        string subListKey = subListkeys[j];
                        subListTarget.Add(subListKey, (int)subList[subListKey]);
                    }
                    pro.Add(key, subListTarget);
                }
                else if (pro is Dictionary<string, Dictionary<string, float>>)
                {
                    IDictionary subList = jsonDic[key] as IDictionary;
                    Dictionary<string, float> subListTarget = new Dictionary<string, float>();
                    string[] subListkeys = new string[subList.Keys.Count];
                    subList.Keys.CopyTo(subListkeys, 0);
                    for (int j = 0; j < subListkeys.Length; j++)
                    {
                        string subListKey = subListkeys[j];
                        subListTarget.Add(subListKey, (float)subList[subListKey]);
                    }
                    pro.Add(key, subListTarget);
                }
                else if (pro is Dictionary<string, Dictionary<string, string>>)
                {
                    IDictionary subList = jsonDic[key] as IDictionary;
                    Dictionary<string, string> subListTarget = new Dictionary<string, string>();
                    string[] subListkeys = new string[subList.Keys.Count];
                    subList.Keys.CopyTo(subListkeys, 0);
                    for (int j = 0; j < subListkeys.Length; j++)
                    {
                        string subListKey = subListkeys[j];
                        subListTarget.Add(subListKey, subList[subListKey].ToString());
                    }
                    pro.Add(key, subListTarget);
                }
            }
        }

        /// <summary>
        /// 解析出基于数组的复杂类型
        /// </summary>
        private static void _parseJsonObjectToList(IList pro, IList jsonArrayE)
        {
            // Builds one inner List or Dictionary per element of the JSON array and appends it to
            // pro in order: [[1, 2], [3]] into a List<List<int>> adds {1, 2} and then {3}. This
            // holds only if the numbers are boxed int; otherwise the unboxing cast throws
            // InvalidCastException. String variants use ToString.
            for (int i = 0; i < jsonArrayE.Count; i++)
            {
                if (pro is List<List<int>>)
                {
                    IList arr = jsonArrayE[i] as IList;
                    List<int> recorderLvList = new List<int>();
                    for (int j = 0; j < arr.Count; j++)
                    {
                        recorderLvList.Add((int)arr[j]);
                    }
                    pro.Add(recorderLvList);
                }
                else if (pro is List<List<float>>)
                {
                    IList arr = jsonArrayE[i] as IList;
                    List<float> recorderLvList = new List<float>();
                    for (int j = 0; j < arr.Count; j++)
                    {
                        recorderLvList.Add((float)arr[j]);
                    }
                    pro.Add(recorderLvList);
                }
                else if (pro is List<List<string>>)
                {
                    IList arr = jsonArrayE[i] as IList;
                    List<string> recorderLvList = new List<string>();
                    for (int j = 0; j < arr.Count; j++)
                    {
                        recorderLvList.Add(arr[j].ToString());
                    }
                    pro.Add(recorderLvList);
                }
                else if (pro is List<Dictionary<string, int>>)
                {
                    IDictionary arr = jsonArrayE[i] as IDictionary;
                    Dictionary<string, int> dic = new Dictionary<string, int>();
                    string[] keys = new string[arr.Keys.Count];
                    arr.Keys.CopyTo(keys, 0);
                    for (int j = 0; j < keys.Length; j++)
                    {
                        string key = keys[j];
                        dic.Add(key, (int)arr[key]);
                    }
                    pro.Add(dic);
                }
                else if (pro is List<Dictionary<string, float>>)
                {
                    IDictionary arr = jsonArrayE[i] as IDictionary;
                    Dictionary<string, float> dic = new Dictionary<string, float>();
                    string[] keys = new string[arr.Keys.Count];
                    arr.Keys.CopyTo(keys, 0);
                    for (int j = 0; j < keys.Length; j++)
                    {
                        string key = keys[j];
                        dic.Add(key, (float)arr[key]);
                    }
                    pro.Add(dic);
                }
                else if (pro is List<Dictionary<string, string>>)
                {
                    IDictionary arr = jsonArrayE[i] as IDictionary;
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    string[] keys = new string[arr.Keys.Count];
                    arr.Keys.CopyTo(keys, 0);
                    for (int j = 0; j < keys.Length; j++)
                    {
                        string key = keys[j];
                        dic.Add(key, arr[key].ToString());
                    }
                    pro.Add(dic);
                }
            }
        }
		#endregion

        /// <summary>
        /// Returns defaultValue only when the name matches no public field, declared property or
        /// _props key. A name that matches a stored null is still cast, which throws for a
        /// value-type T.
        /// </summary>
        public T GetProperty<T>(string a, T defaultValue)
        {
            object value;
            if (GetProperty(a, out value))
                return (T)value;
            return defaultValue;
        }
        /// <summary>
        /// 获得属性值
        /// </summary>
        public T GetProperty<T>(string key)
        {
            // A missing name gives null here, so a value-type T throws instead of getting a
            // default.
            return (T)GetProperty(key);
        }

        /// <summary>
        /// Declared properties win over _props. Public fields are not looked at here, unlike
        /// GetProperty(key, out value), and null comes back both for a missing name and for a
        /// stored null.
        /// </summary>
        public object GetProperty(string key)
        {
            Type type = ReflectUtil.GetType(this.GetType().FullName);
            if (type.GetProperty(key)!=null)
            {
                return type.GetProperty(key).GetValue(this, null);
            }
            return GetProperValue (key);
        }
        /// <summary>
        /// Tells a missing name from a stored null: a public field, a declared property or any
        /// _props key, even one holding null, returns true. After SetProperty("hp", null) on a type
        /// without hp, this returns true with value null, while an unknown name returns false.
        /// </summary>
        public bool GetProperty(string key, out object value)
        {
            Type type = ReflectUtil.GetType(this.GetType().FullName);
            FieldInfo propertyInfo = type.GetField(key);
            bool hasFieldInfo = (propertyInfo == null) ? (type.GetProperty(key) != null || _props.ContainsKey(key)) : true;
            if (hasFieldInfo)
            {
                value  = (propertyInfo != null) ? propertyInfo.GetValue(this) : GetProperty(key);
                return true;
            }else
            {
                value = null;
                return false;
            }
        }

        /// <summary>
        ///先查找对象成员中是否包含proName，如果没有查找动态属性
        /// </summary>
        /// <param name="proName">属性名称</param>
        /// <param name="value">属性值</param>
        public void SetProperty(string proName, object value)
        {
            Type type = ReflectUtil.GetType(this.GetType().FullName);

            // Null or empty names change nothing.
            if (string.IsNullOrEmpty(proName))
            {
                return;
            }

            PropertyInfo propertyInfo = type.GetProperty(proName);
            if (propertyInfo == null)
            {
                // Names the type does not declare go to _props, replacing any earlier value under
                // that name.
                _props[proName] = value;
            }
            else
            {
                if (typeof(AbstractDefinition).IsAssignableFrom(propertyInfo.PropertyType))//如果是继承自AbstractDefinition,则递归重建对象树
                {
                    // The existing instance is filled in place. When the property holds null
                    // nothing is set, so such properties must be created before mapping.
                    AsObject dyPro = propertyInfo.GetValue(this, null) as AsObject;
                    if (dyPro != null)
                    {
                        parseJsonObjIntoObject(dyPro, value, null);
                    }
                }
                else
                {

                    // Collection values are added into the instance the property already holds
                    // instead of replacing it, so mapping the same list twice doubles its
                    // elements.
                    object pro = propertyInfo.GetValue(this, null);
                    if (value is List<object>)
                    {
                        IList pro2 = pro as IList;
                        List<object> arr = value as List<object>;
                        for (int i = 0; i < arr.Count; i++)
                        {
                            object temp = arr[i];
                            // Each element is converted by the target list's runtime type. Floats
                            // are parsed from their text, so 3 becomes 3f. int and long use
                            // unboxing casts that need an exact boxed type. Strings use ToString,
                            // and other lists take the element unchanged.
                            if (pro is List<float>)
                            {
                                pro2.Add(float.Parse(temp.ToString()));
                            }
                            else if (pro is List<long>)
                            {
                                pro2.Add((long)temp);
                            }
                            else if (pro is List<int>)
                            {
                                pro2.Add((int)temp);
                            }
                            else if (pro is List<string>)
                            {
                                pro2.Add(temp.ToString());
                            }
                            else
                            {
                                pro2.Add(temp);
                            }

                        }
                    }
                    else if (value is Dictionary<string, object>)
                    {
                        IDictionary pro2 = pro as IDictionary;
                        Dictionary<string, object> dic = value as Dictionary<string, object>;
                        string[] keys = new string[dic.Keys.Count];
                        dic.Keys.CopyTo(keys, 0);
                        for (int i = 0; i < keys.Length; i++)
                        {
                            string key = keys[i];
                            object temp = dic[key];
                            // Entries go in through IDictionary.Add, which throws
                            // ArgumentException for a key already present. long and float entries
                            // are converted through their text, and other values are added
                            // unchanged.
                            if (temp is int)
                            {
                                pro2.Add(key, (int)temp);
                            }
                            else if (temp is long)
                            {
                                pro2.Add(key, long.Parse(temp.ToString()));
                            }
                            else if (temp is float)
                            {
                                pro2.Add(key, float.Parse(temp.ToString()));
                            }
                            else if (temp is string)
                            {
                                pro2.Add(key, temp.ToString());
                            }
                            else
                            {
                                pro2.Add(key, temp);
                            }
                        }
                    }
                    else if (value != null)
                    {
                        // Only a non-null value that is neither a list nor a dictionary replaces
                        // the property through its setter; null leaves the current value.
                        propertyInfo.SetValue(this, value, null);
                    }
                }
            }
        }

        /// <summary>
        /// 获取定义在AsObject类之外的属性
        /// </summary>
        public object GetProperValue(string key)
        {
            // Reads only _props, returning null both for a missing key and for a key stored with
            // null.
            if (_props.ContainsKey(key))
            {
                return _props[key];
            }
            return null;
        }

        #region 字典方法

        /// <summary>
        /// Keys and Values return null and Count returns 0 whatever _props holds, and their setters
        /// discard the value. All four members are in excludes, so the writer never emits them.
        /// </summary>
        public ICollection<string> Keys
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        public ICollection<object> Values
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        public int Count
        {
            get
            {
                return 0;
            }
            set
            {

            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
            set
            {

            }
        }

        /// <summary>
        /// Returns the _props dictionary object itself, so changes made through it bypass
        /// SetProperty.
        /// </summary>
        public Dictionary<string, object> GetPropertys()
        {
            return _props;
        }

        /// <summary>
        /// Adding and removing keys is not supported; writes go through the indexer, which calls
        /// SetProperty.
        /// </summary>
        public void Add(string key, object value)
        {
            throw new NotSupportedException();
        }

        public bool ContainsKey(string key)
        {
            // True only when the value is non-null, so a key stored with null reports false even
            // though GetProperty(key, out value) finds it.
            return !(GetProperty(key) == null);
        }

        public bool Remove(string key)
        {
            throw new NotSupportedException();
        }

        public bool TryGetValue(string key, out object value)
        {
            // Same null rule as ContainsKey: a stored null gives false, with value null.
            value = GetProperty(key);
            return value != null;
        }

        public object this[string key]
        {
            get
            {
                return GetProperty(key);
            }
            set
            {
                // Assignment goes through SetProperty, so assigning a list or dictionary to a
                // declared collection property appends into the existing collection rather than
                // replacing it.
                SetProperty(key, value);
            }
        }

        public void Add(KeyValuePair<string, object> item)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(KeyValuePair<string, object> item)
        {
            throw new NotSupportedException();
        }

        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        public bool Remove(KeyValuePair<string, object> item)
        {
            throw new NotSupportedException();
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            // Enumeration is not supported, so foreach over an AsObject throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
