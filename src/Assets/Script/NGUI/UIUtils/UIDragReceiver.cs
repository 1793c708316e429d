// The game's own NGUI helper (missing from the first commit, written from its caller, UIMain's "修正滚动事件"):
// drags that start on the colliders under a transform are passed on to the receiver's GameObject, so that the
// drag listeners there (the main screen's page scroll) get them too.
using UnityEngine;

namespace ralratec
{
    public class UIDragReceiver : MonoBehaviour
    {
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

        void OnDragStart() { Send("OnDragStart", null); }
        void OnDrag(Vector2 delta) { Send("OnDrag", delta); }
        void OnDragEnd() { Send("OnDragEnd", null); }

        void Send(string message, object value)
        {
            if (receiver != null) receiver.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        }
    }
}
