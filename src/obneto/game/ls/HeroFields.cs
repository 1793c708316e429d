/*
 * Holds the parts of a hero model prefab and drives how it looks: the group color on selected
 * sprites, a fade of the whole model, and a short red flash when hit. The starting sprite colors
 * are captured on the first ResetColor call and reused on every later call. BlinkRed calls
 * ResetColor itself before tinting, and Update calls it again when the flash ends. HeroScale, in
 * the same file, tweens the model's local scale between two values.
 */
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 英雄 (兵, 国王) 的模型预制体上的部件: 动画, 缩放, 图片 (组颜色部分, 闪烁部分), 透明度, 出手点.
    /// 战斗里由 HeroBody 在视野内时生出; 界面 (配兵, 商店, 复活) 也用它显示模型
    /// </summary>
    public class HeroFields : MonoBehaviour
    {
        public HeroAnim heroAnim;
        public HeroScale heroScale;
        /// <summary>模型的所有图片</summary>
        public UISprite[] sprites;
        /// <summary>显示组颜色的图片</summary>
        public UISprite[] colorSprites;
        /// <summary>闪烁 (HeroBlink) 用的图片</summary>
        public UISprite[] blinkSprites;
        public HeroBlink heroBlink;
        public TweenAlphaAgentPro alphaTween;
        /// <summary>透明度作用的控件 (整个模型)</summary>
        public UIRect boundsWidget;
        public ParticleFields paricleFields;
        /// <summary>出手点 (弹道, 连线的起点)</summary>
        public Transform pointChushou;
        /// <summary>受击变红的时间</summary>
        public float blinkRedTime = 0.1f;

        /// <summary>
        /// Base colors of sprites, in the same order. The array is filled only while it is null, so
        /// it is never refreshed after the first ResetColor.
        /// </summary>
        private Color[] _spriteColors;
        /// <summary>
        /// Target alpha of the last SetAlpha call. It is reported even while the tween is still
        /// running.
        /// </summary>
        private float _alphaFinal = 1f;
        /// <summary>
        /// Time at which the red flash ends. A value of -1 means no flash is active.
        /// </summary>
        private float _blinkRedEnd = -1f;

        /// <summary>
        /// 界面里显示的颜色 (组颜色部分)
        /// </summary>
        public Color colorInUI
        {
            set { SetColor(value); }
        }

        public void SetColor(Color color)
        {
            if (colorSprites == null)
            {
                return;
            }
            for (int i = 0; i < colorSprites.Length; i++)
            {
                colorSprites[i].color = color;
            }
        }

        /// <summary>
        /// 回到预制体原来的颜色 (从池子里再拿出来时)
        /// </summary>
        public void ResetColor()
        {
            if (sprites == null)
            {
                return;
            }
            if (_spriteColors == null)
            {
                // The snapshot is taken on the first call. Any colors already set on these
                // sprites, for example through SetColor, become part of the base.
                _spriteColors = new Color[sprites.Length];
                for (int i = 0; i < sprites.Length; i++)
                {
                    _spriteColors[i] = sprites[i].color;
                }
            }
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].color = _spriteColors[i];
            }
            // Ends any active flash so that Update stops calling ResetColor.
            _blinkRedEnd = -1f;
        }

        /// <summary>
        /// 透明度 time 秒内变到 alpha (隐身, 树丛)
        /// </summary>
        public void SetAlpha(float alpha, float time)
        {
            _alphaFinal = alpha;
            // With a tween, the change plays over time. Without a tween but with boundsWidget, the
            // alpha jumps at once. With neither, only _alphaFinal changes.
            if (alphaTween)
            {
                alphaTween.Begin(time, alpha);
            }
            else if (boundsWidget)
            {
                boundsWidget.alpha = alpha;
            }
        }

        /// <summary>当前 (动画中) 的透明度</summary>
        public float alphaAnim
        {
            // Falls back to the final value when there is no widget to read from.
            get { return boundsWidget ? boundsWidget.alpha : _alphaFinal; }
        }

        /// <summary>最终的透明度</summary>
        public float alphaFinal
        {
            get { return _alphaFinal; }
        }

        public bool blink
        {
            set
            {
                if (heroBlink)
                {
                    heroBlink.SetActive(value);
                }
            }
        }

        /// <summary>
        /// 受击: 图片变红一下
        /// </summary>
        public void BlinkRed()
        {
            if (sprites == null)
            {
                return;
            }
            // Only the first hit of a flash tints the sprites; later hits just push the end time
            // back. For example, hits at 1.00 and 1.05 with blinkRedTime 0.1 end the flash at
            // 1.15.
            if (_blinkRedEnd < 0f)
            {
                ResetColor();
                for (int i = 0; i < sprites.Length; i++)
                {
                    Color c = _spriteColors[i];
                    // Red is kept, green and blue drop to 30%, and alpha is unchanged. White
                    // (1,1,1) becomes (1,0.3,0.3).
                    sprites[i].color = new Color(c.r, c.g * 0.3f, c.b * 0.3f, c.a);
                }
            }
            _blinkRedEnd = Time.time + blinkRedTime;
        }

        void Update()
        {
            if (_blinkRedEnd >= 0f && Time.time >= _blinkRedEnd)
            {
                ResetColor();
            }
        }
    }

    /// <summary>
    /// 英雄模型的缩放动画 (吃了变大)
    /// </summary>
    public class HeroScale : UITweener
    {
        private Vector3 _from = Vector3.one;
        private Vector3 _to = Vector3.one;

        public Vector3 value
        {
            get { return transform.localScale; }
            set { transform.localScale = value; }
        }

        public void Begin(float duration, Vector3 to)
        {
            // The tween starts from the current scale, so calling Begin again mid-tween continues
            // without a jump.
            _from = value;
            _to = to;
            BeginReset(duration);
            // A duration of zero or less jumps straight to the target and disables the tweener.
            if (duration <= 0f)
            {
                Sample(1f, true);
                enabled = false;
            }
        }

        protected override void OnUpdate(float factor, bool isFinished)
        {
            value = Vector3.Lerp(_from, _to, factor);
        }
    }
}
