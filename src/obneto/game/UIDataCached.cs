// The game's own NGUI helpers (missing from the first commit, written from their callers): a value kept on a
// GameObject (a button or a list item) when it is set up and read back in its click callback.
using UnityEngine;

namespace obneto.game
{
    /// <summary>
    /// Get reuses an existing component, so repeated calls on one GameObject read and write the
    /// same value. Each object holds one value per type.
    /// </summary>
    public class UIDataCachedInt : MonoBehaviour
    {
        public int intvalue;

        public static UIDataCachedInt Get(GameObject go)
        {
            return NGUITools.AddMissingComponent<UIDataCachedInt>(go);
        }
    }

    public class UIDataCachedStr : MonoBehaviour
    {
        public string cacheS;

        public static UIDataCachedStr Get(GameObject go)
        {
            return NGUITools.AddMissingComponent<UIDataCachedStr>(go);
        }
    }

    public class UIDataCachedULong : MonoBehaviour
    {
        public ulong ulongvalue;

        public static UIDataCachedULong Get(GameObject go)
        {
            return NGUITools.AddMissingComponent<UIDataCachedULong>(go);
        }
    }
}
