// Stands in for the Xffect effects library (Xft.XffectComponent): an effect only switches its object on
// and off (at once, or after a smooth stop's fade time) and draws nothing.
using UnityEngine;

namespace Xft
{
    public class XffectComponent : MonoBehaviour
    {
        public bool UseWith2DSprite;

        public void Active()
        {
            gameObject.SetActive(true);
            ActiveWithoutSetActive();
        }

        public void DeActive()
        {
            DeActiveWithoutSetActive();
            gameObject.SetActive(false);
        }

        public void ActiveWithoutSetActive()
        {
            CancelInvoke("DeActive");
        }

        public void DeActiveWithoutSetActive()
        {
        }

        /// <summary>Fades out over fadeTime seconds, then deactivates.</summary>
        public void StopSmoothly(float fadeTime)
        {
            Invoke("DeActive", fadeTime);
        }
    }
}
