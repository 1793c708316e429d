// The game's own NGUI helper (missing from the first commit, written from its caller, UIMain's "修正滚动事件"):
// the start and end of drags on the colliders under a transform are passed on to the receiver's GameObject, so
// that the drag listeners there (the main screen's page scroll) get them too.
using UnityEngine;

namespace obneto.game
{
    public class UIDragReceiver : MonoBehaviour
    {
        /// <summary>
        /// Every collider under root, inactive ones included, forwards to this object. The
        /// receiver's own collider is skipped so it never forwards to itself.
        /// </summary>
        public void AddAllColliderSender(Transform root)
        {
            foreach (Collider c in root.GetComponentsInChildren<Collider>(true))
            {
                if (c.gameObject != gameObject)
                    NGUITools.AddMissingComponent<UIDragSender>(c.gameObject).receiver = gameObject;
            }
        }
    }

    public class UIDragSender : MonoBehaviour
    {
        public GameObject receiver;

        void OnDragStart() { Send("OnDragStart"); }
        void OnDragEnd() { Send("OnDragEnd"); }

        /// <summary>
        /// No receiver means nothing is sent. DontRequireReceiver avoids an error when no handler
        /// exists there.
        /// </summary>
        void Send(string message)
        {
            if (receiver != null) receiver.transform.SendMessage(message, SendMessageOptions.DontRequireReceiver);
        }
    }
}
