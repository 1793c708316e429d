/*
 * A floating score or text popup. Show sets the label, restarts its tweens and schedules a hide
 * time, and Update hands the popup back to the scene's cache once that time passes. Init must
 * supply the scene first; without it, Update never returns the popup.
 */
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 战斗里飘起来的分数 / 文字 (pop_fenshu): 播完动画回到池子
    /// </summary>
    public class HeroFenshu : MonoBehaviour
    {
        public UILabel label;
        public UITweener[] tweens;
        /// <summary>显示多久后回收</summary>
        public float duration = 1f;

        private BattleLSScene _scene;
        private float _hideTime;

        public void Init(BattleLSScene scene)
        {
            _scene = scene;
        }

        public void Show(int score)
        {
            Show("+" + score);
        }

        public void Show(string text)
        {
            if (label)
            {
                label.text = text;
            }
            if (tweens != null)
            {
                for (int i = 0; i < tweens.Length; i++)
                {
                    tweens[i].Begin();
                }
            }
            _hideTime = Time.time + duration;
        }

        void Update()
        {
            // Clearing _scene before calling CacheFenshu makes the return happen only once, until
            // Init is called again.
            if (_scene && Time.time >= _hideTime)
            {
                BattleLSScene scene = _scene;
                _scene = null;
                scene.CacheFenshu(this);
            }
        }
    }
}
