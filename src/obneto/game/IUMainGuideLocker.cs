/*
 * Tags a GameObject with a lock name. AddLocker adds this component only when it is missing, then
 * overwrites lockName, so repeated calls just rename the existing locker.
 */
using UnityEngine;
namespace obneto.game
{
    [ExecuteInEditMode]
    [AddComponentMenu("IU Main Guide Locker")]
    public class IUMainGuideLocker : MonoBehaviour
    {
        public string lockName = string.Empty;
        public static void AddLocker(GameObject go, string name)
        {
            if (go.GetComponent<IUMainGuideLocker>() == null)
            {
                go.AddComponent<IUMainGuideLocker>();
            }
            IUMainGuideLocker locker = go.GetComponent<IUMainGuideLocker>();
            locker.lockName = name;
        }
    }
}
