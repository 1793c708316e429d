/*
 * Fills a global definition object from a deserialised JSON dictionary by reflection. Each
 * property on the looked-up type whose name matches a dictionary key is passed, with its value, to
 * AsObject.parseJsonObjIntoObject. The class also holds a shared client-parameter field and a
 * store-box set that is created on first read.
 */
using System.Collections.Generic;
using System.Reflection;
using msgmodel;


namespace obneto.game
{
    public class GlobalDefinition : GGlobalDefinition
    {
        public static GClientParameter ClientParmeter;
        private static GStoreBoxes _storeBoxes;
        public static GStoreBoxes StoreBoxes
        {
            get
            {
                if (_storeBoxes == null)
                {
                    _storeBoxes = new GStoreBoxes();
                }
                return _storeBoxes;
            }
        }


        public override bool parseAsObject(object data)
        {
            return _parseAsObjectByGlobalDefinition(data);
        }

        private bool _parseAsObjectByGlobalDefinition(object data)
        {
            if (data == null)
            {
                return false;
            }
            Dictionary<string, object> dict = data as Dictionary<string, object>;

            // Properties are listed on the type found for the runtime type's full name. Dictionary
            // keys with no matching property name are skipped, and properties with no key keep
            // their current values.
            var t = ReflectUtil.GetType(this.GetType().FullName);
            
            var psInfo = t.GetProperties();
            for(int i = 0; i < psInfo.Length; ++i)
            {
                object v = null;
                if (dict.TryGetValue(psInfo[i].Name,out v))
                {
                    AsObject.parseJsonObjIntoObject(this,v,psInfo[i].Name);
                }
            }
            // Returns true for any non-null input, however many properties matched, including
            // none.
            return true;
        }
    }
}
