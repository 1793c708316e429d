// The game's own NGUI tween (missing from the first commit, written from its callers): moves the fill amount of the
// sprite on its GameObject to a value over a time, telling onUpdate each step (the loading bar's percent label).
using System;
using UnityEngine;

namespace obneto.game
{
    public class TweenFillPro : UITweener
    {
        public float from;
        public float to = 1f;
        public Action<float> onUpdate;

        UIBasicSprite _sprite;

        public float value
        {
            get { return sprite.fillAmount; }
            set { sprite.fillAmount = value; }
        }

        UIBasicSprite sprite
        {
            get
            {
                // The sprite is looked up on first use and then cached.
                if (_sprite == null) _sprite = GetComponent<UIBasicSprite>();
                return _sprite;
            }
        }

        // 从当前值开始
        public void Begin(float duration, float to)
        {
            // Starts from the current fill: a bar at 0.4 moving to 1 goes from 0.4 to 1 instead of
            // jumping back to from.
            from = value;
            this.to = to;
            BeginReset(duration);
        }

        protected override void OnUpdate(float factor, bool isFinished)
        {
            value = Mathf.Lerp(from, to, factor);
            // onUpdate gets the new fill on every step, including the last.
            if (onUpdate != null) onUpdate(value);
        }
    }
}
