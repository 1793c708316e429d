/*
 * Shows a pooled text tip that can glide vertically: Begin sets the position, text and tweens,
 * Move retargets a SpringPosition, and Update hands the tip back to uizhandou.HideHanhuaTip only
 * once the spring is disabled and no tween is enabled.
 */
using UnityEngine;

namespace obneto.game.ls
{
    public class HanhuaTipText : MonoBehaviour
    {
        public SpringPosition spring;

        public UITweener[] tweens;

        public UILabel label;

        public UILSZhandou uizhandou {
            get;set;
        }

        public void Begin(Vector3 pos, string text)
        {
            transform.localPosition=pos;
            label.text=text;
            for (int i=0; i<tweens.Length; i++)
            {
                tweens[i].Begin();
            }
            // Update treats a disabled spring as finished, so a spring left running from an
            // earlier Move is switched off here.
            spring.enabled=false;
            gameObject.SetActive(true);
        }

        public void Move(float y)
        {
            Vector3 pos = transform.localPosition;
            // Only y changes; x and z stay at the current local position, and the spring animates
            // toward that point.
            pos.y=y;
            spring.target=pos;
            spring.enabled=true;
        }

        void Update()
        {
            if (spring.enabled)
            {
                return;
            }
            for (int i=0; i<tweens.Length; i++)
            {
                UITweener tween = tweens[i];
                if (tween.enabled)
                {
                    return;
                }
            }

            gameObject.SetActive(false);
            uizhandou.HideHanhuaTip(this);
        }
    }
}
