/*
 * Shows a pooled icon tip: Begin places and activates it, restarts its tweens and picks its
 * sprite, and Update waits until every tween has stopped, then deactivates the tip and hands it
 * back through uizhandou.HideHanhuaTip.
 */
using UnityEngine;

namespace obneto.game.ls
{
    public class HanhuaTipIcon : MonoBehaviour
    {
        public UITweener[] tweens;

        public UISprite icon;

        public UILSZhandou uizhandou {
            get;set;
        }

        public void Begin(Vector3 pos, int iconIndex)
        {
            gameObject.SetActive(true);
            transform.localPosition=pos;
            for (int i=0; i<tweens.Length; i++)
            {
                tweens[i].Begin();
            }
            // Sprite names are one-based, so iconIndex 0 selects hanhua_tb_1.
            icon.spriteName="hanhua_tb_"+(iconIndex+1);
        }

        void Update()
        {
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
