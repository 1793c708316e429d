/*
 * The overhead tip for one hero. Active binds the tip to a hero and resets its state, and DeActive
 * unbinds it. Each frame, LateUpdate advances the tip's own scale tween, hides an expired emote
 * and moves the tip to the hero's local position. The scale tween only drives the tip's vertical
 * scale. HeroPropTip, in the same file, keeps group buffs with their stack counts in the order
 * they were added and shows them on a fixed set of labels.
 */
using obneto.game.model;
using obneto.game.tcp.pro;
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 英雄头顶的提示 (在 overlap 层): 队长名字, 血条, 表情, 持续加攻层数, 组 buff. 跟着英雄走, 随英雄缩放抬高
    /// </summary>
    public class HeroTip : MonoBehaviour
    {
        public UILabel kingName;
        public UISlider blood;
        /// <summary>受伤时血条闪一下</summary>
        public TweenAlphaPro bloodBlink;
        public UISprite biaoqing;
        public Transform biaoqingPoint;
        /// <summary>头上有"变国王"特效时表情抬高的量</summary>
        public float biaoqingOffset = 1f;
        public GameObject chixujiagong;
        public UILabel chixujiagongCount;
        public HeroPropTip heroPropTip;
        /// <summary>表情显示的秒数</summary>
        public float biaoqingTime = 3f;

        private HeroAgent _hero;
        private Vector3 _scaleFrom = Vector3.one;
        private Vector3 _scaleTo = Vector3.one;
        /// <summary>
        /// Seconds elapsed in the current scale tween. LateUpdate clamps it to _scaleDuration.
        /// </summary>
        private float _scaleTime;
        /// <summary>
        /// Zero means there is no tween, and currentScale then returns _scaleTo directly.
        /// </summary>
        private float _scaleDuration;
        private float _biaoqingHideTime;
        /// <summary>
        /// Resting local position of biaoqingPoint, captured on each Active call, to which
        /// PlayBiaoqing adds its offset.
        /// </summary>
        private Vector3 _biaoqingBase;

        public void Active(HeroAgent hero)
        {
            _hero = hero;
            // Resets the scale so that a reused tip does not keep the previous hero's size.
            _scaleFrom = _scaleTo = Vector3.one;
            _scaleDuration = 0f;
            if (biaoqingPoint)
            {
                // PlayBiaoqing offsets from this base instead of from the current position, so
                // repeated calls do not add up.
                _biaoqingBase = biaoqingPoint.localPosition;
            }
            if (biaoqing)
            {
                biaoqing.gameObject.SetActive(false);
            }
            SetVisible(true);
            UpdateColor(hero.groupCtrl);
            // Places the tip immediately rather than waiting for the first LateUpdate.
            UpdatePosition();
        }

        public void DeActive()
        {
            _hero = null;
            if (heroPropTip)
            {
                // Only the buff rows are cleared here; the other parts are reset by the next
                // Active call.
                heroPropTip.Clear();
            }
        }

        /// <summary>
        /// 只有队长显示名字
        /// </summary>
        public void UpdateColor(GroupCtrl groupCtrl)
        {
            if (kingName)
            {
                // Only a captain shows a name, and with no bound hero the name is hidden. The text
                // and color come from the group that is passed in.
                bool show = _hero != null && _hero.isCaptain;
                kingName.gameObject.SetActive(show);
                if (show)
                {
                    kingName.text = groupCtrl.name;
                    kingName.color = groupCtrl.GetColor();
                }
            }
        }

        public void SetVisible(bool value)
        {
            if (kingName)
            {
                // The label component is disabled rather than its object deactivated, so the
                // active state set by UpdateColor is kept.
                kingName.enabled = value;
            }
            if (blood)
            {
                blood.gameObject.SetActive(value);
            }
        }

        public void SetBlood(float percent, bool blink)
        {
            if (blood)
            {
                blood.value = percent;
            }
            if (blink && bloodBlink)
            {
                // The blink plays only when asked for, whatever the new value is.
                bloodBlink.Begin();
            }
        }

        public void BeginScale(float time, Vector3 scale)
        {
            // Starts from the in-progress scale so that retargeting mid-tween causes no jump.
            _scaleFrom = currentScale;
            _scaleTo = scale;
            _scaleTime = 0f;
            _scaleDuration = time;
        }

        private Vector3 currentScale
        {
            get
            {
                // Blends linearly by the elapsed fraction. For example, going from (1,1,1) to
                // (1,2,1) over 0.5 s gives a y of 1.5 at 0.25 s.
                return _scaleDuration > 0f ? Vector3.Lerp(_scaleFrom, _scaleTo, _scaleTime / _scaleDuration) : _scaleTo;
            }
        }

        /// <summary>
        /// 表情: id 是战斗里四个表情的序号 (HUD 的 bq_0..bq_3, 机器人随机 0-3), 图是 biaoqing_id; offset 时抬高 (头上有变国王特效)
        /// </summary>
        public void PlayBiaoqing(bool offset, int id)
        {
            if (!biaoqing)
            {
                return;
            }
            biaoqing.spriteName = "biaoqing_" + id;
            biaoqing.gameObject.SetActive(true);
            if (biaoqingPoint)
            {
                // The offset is added to the captured base, so calling again without offset puts
                // the emote back at rest.
                biaoqingPoint.localPosition = _biaoqingBase + (offset ? new Vector3(0, biaoqingOffset, 0) : Vector3.zero);
            }
            // A new emote restarts the timer, and LateUpdate hides the emote once Time.time
            // reaches this value.
            _biaoqingHideTime = Time.time + biaoqingTime;
        }

        public Vector3 biaoqingPosition
        {
            get { return biaoqingPoint ? biaoqingPoint.position : transform.position; }
        }

        public Vector3 kingNamePosition
        {
            get { return kingName ? kingName.transform.position : transform.position; }
        }

        /// <summary>
        /// 吟游诗人才显示持续加攻层数
        /// </summary>
        public void InitChixujiagong(IUnit iUnit)
        {
            if (chixujiagong)
            {
                chixujiagong.SetActive(iUnit.isSinger);
            }
            // The shown count is cleared for every unit, whether or not it is a singer.
            SetChixujiagong(0);
        }

        public void SetChixujiagong(int count)
        {
            if (chixujiagongCount)
            {
                // A count of zero or less shows nothing rather than "0".
                chixujiagongCount.text = count > 0 ? count.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// 跟到英雄头顶 (随英雄变大抬高)
        /// </summary>
        public void UpdatePosition()
        {
            if (_hero == null)
            {
                return;
            }
            Vector3 scale = currentScale;
            // Copies the hero's local position, not its world position.
            transform.localPosition = _hero.transform.localPosition;
            // Only y follows the tween and x and z stay at 1, so the tip stretches upward without
            // widening.
            transform.localScale = new Vector3(1f, scale.y, 1f);
        }

        void LateUpdate()
        {
            // Advances the tween by the frame time and stops at the full duration.
            if (_scaleDuration > 0f && _scaleTime < _scaleDuration)
            {
                _scaleTime = Mathf.Min(_scaleTime + Time.deltaTime, _scaleDuration);
            }
            if (biaoqing && biaoqing.gameObject.activeSelf && Time.time >= _biaoqingHideTime)
            {
                biaoqing.gameObject.SetActive(false);
            }
            // Repositions after the tween step so that the tip uses this frame's scale.
            UpdatePosition();
        }
    }

    /// <summary>
    /// 队长头顶的组 buff (持续效果): 每个一行, buff 文字和层数
    /// </summary>
    public class HeroPropTip : MonoBehaviour
    {
        /// <summary>每个持续 buff 一行, 按出现顺序排</summary>
        public UILabel[] labels;
        /// <summary>头上有"变国王"特效时抬高的量</summary>
        public float offset = 1f;

        private readonly System.Collections.Generic.List<IBuff> _buffs = new System.Collections.Generic.List<IBuff>();
        private readonly System.Collections.Generic.List<int> _counts = new System.Collections.Generic.List<int>();
        /// <summary>
        /// Resting local position, captured on the first SetOffset call and kept from then on.
        /// </summary>
        private Vector3 _base;
        private bool _baseSet;

        public void SetOffset(bool value)
        {
            if (!_baseSet)
            {
                // Captured only once, so turning the offset on and off always returns to the same
                // spot.
                _base = transform.localPosition;
                _baseSet = true;
            }
            transform.localPosition = _base + (value ? new Vector3(0, offset, 0) : Vector3.zero);
        }

        public void Clear()
        {
            _buffs.Clear();
            _counts.Clear();
            Refresh();
        }

        public void UpdateGroupBuffChixu(System.Collections.Generic.Dictionary<IBuff, int> buffChixu)
        {
            // Rebuilds the lists from the dictionary and drops entries with a count of zero or
            // less. The order follows the dictionary's enumeration.
            _buffs.Clear();
            _counts.Clear();
            foreach (var pair in buffChixu)
            {
                if (pair.Value > 0)
                {
                    _buffs.Add(pair.Key);
                    _counts.Add(pair.Value);
                }
            }
            Refresh();
        }

        public void OnGroupBuffChixuChange(IBuff iBuff, bool add, int count)
        {
            // A count of zero or less removes the buff. An existing buff gets its new count in
            // place, and a new buff is added at the end.
            int index = _buffs.IndexOf(iBuff);
            if (count <= 0)
            {
                if (index >= 0)
                {
                    _buffs.RemoveAt(index);
                    _counts.RemoveAt(index);
                }
            }
            else if (index >= 0)
            {
                _counts[index] = count;
            }
            else
            {
                _buffs.Add(iBuff);
                _counts.Add(count);
            }
            Refresh();
        }

        private void Refresh()
        {
            if (labels == null)
            {
                return;
            }
            // Buffs beyond the number of labels are kept in the lists but not shown, and labels
            // beyond the number of buffs are hidden.
            for (int i = 0; i < labels.Length; i++)
            {
                bool show = i < _buffs.Count;
                labels[i].gameObject.SetActive(show);
                if (show)
                {
                    string text = LSData.Local(_buffs[i].buffText);
                    // Counts above 1 get a suffix; for example, a count of 3 shows the text
                    // followed by " x3". A count of 1 shows the text alone.
                    labels[i].text = _counts[i] > 1 ? text + " x" + _counts[i] : text;
                }
            }
        }
    }
}
