#if UNITY_EDITOR
#define UNSAFE
#endif

using obneto.game.model;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Lockstep;

namespace obneto.game.ls {
    public class HeroBody : MonoBehaviour {
        
        private HeroAgent _heroAgent;

        private HeroFields _heroFields;

        private HeroTip _heroTip;

        private bool _udpate;

        private bool _spawn;
        private bool _hide;
        private static Bounds _bounds = new Bounds(Vector3.zero, new Vector3(7, 0, 7));

        private const float _scaleTime = 0.2f;
        private Vector3 _scale;
        private float _alpha;
        private bool _blink;
        private string _animName;
        private bool _animStop;
        private bool _tipVisible;
        private bool _offset;

        public void OnSetup(HeroAgent agent) {
            _heroAgent = agent;
        }

        public void OnInitialize() {
        }

        public void OnDeactivate() {
        }
         
        public void OnAgentSetup() {
            Clear();
            _udpate = true;
        }

        public void OnAgentDestroy() {
            _udpate = false;
            if (_spawn) {
                Despawn();
            }
        }

        private void LateUpdate() {
            if (!_udpate) { 
                return; 
            }
            var selfPosition = transform.localPosition;
            _bounds.center = new Vector3(selfPosition.x, 0, selfPosition.y);
            var visible = UIWidgetVisibleInCamera.TestPlanesAABB(ref _bounds);
            if (visible) { 
                if (_spawn) {
                    if (_hide) {
                        Show();
                    }
                } else {
                    Spawn();
                    Restore();
                }
            } else {
                if (!_hide) {
                    Hide();
                }
            }
        }
        
        private void Spawn() {
            var groupCtrl = this.groupCtrl;
            if (_heroFields == null) {
                if (_heroAgent.heroParam.iUnit.amTypeEnum == AmType.Air) {
                    _heroFields = Pools.SpawnAgentAir<HeroFields>(_heroAgent.heroParam.GetPrefabPath());
                } else {
                    _heroFields = Pools.SpawnAgent<HeroFields>(_heroAgent.heroParam.GetPrefabPath());
                }
                XLUITools.ResetParent(_heroFields.transform, transform);
                _heroFields.ResetColor();
                _heroFields.SetColor(groupCtrl.GetColor());
                _heroFields.heroScale.enabled = false;
                _heroFields.heroScale.value = Vector3.one;
            }
            if (_heroTip == null) {
                _heroTip = Pools.SpawnOverlap<HeroTip>(BattleLSScene.ls_herotip);
                _heroTip.Active(_heroAgent);
                InitChixujiagongTip();
            }
            _spawn = true;
            _hide = false;
        }

        private void Despawn() {
            if (_heroFields != null) {
                if (_heroAgent.heroParam.iUnit.amTypeEnum == AmType.Air) {
                    Pools.DespawnAgentAir(_heroFields);
                } else {
                    Pools.DespawnAgent(_heroFields);
                }
                _heroFields = null;
            }
            if (_heroTip != null) {
                _heroTip.DeActive();
                Pools.DespawnOverlap(_heroTip);
                _heroTip = null;
            }
            _spawn = false;
        }

        private void Show() {
            if (_heroFields) {
                _heroFields.gameObject.SetActive(true);
            }
            if (_heroTip) {
                _heroTip.gameObject.SetActive(true);
                _heroTip.UpdatePosition();
            }
            _hide = false;
        }

        private void Hide() {
            if (_heroFields) {
                _heroFields.gameObject.SetActive(false);
            }
            if (_heroTip) {
                _heroTip.gameObject.SetActive(false);
            }
            _hide = true;
        }

        public bool isCaptain {
            get {
                return _heroAgent.isCaptain;
            }
        }

        public GroupCtrl groupCtrl {
            get {
                return _heroAgent.groupCtrl;
            }
        }

        private void Restore() {
            BeginScale(_scale);
            _heroFields.SetAlpha(_alpha, 0f);
            blink = _blink;
            Play(_animName, _animStop, true);
            SetTipVisible(_tipVisible);
            UpdateTipColor();
            SetOffset(_offset);
            UpdateBloodSlider();
            UpdateGroupBuffChixu();
            InitChixujiagongTip();
            UpdateChixujiagongTip();
        }

        private void Clear() {
            _scale = Vector3.one;
            _alpha = 1f;
            _blink = false;
            _animName = "stand";
            _animStop = false;
            _tipVisible = true;
            _offset = false;
        }

        public void BeginScale(Vector3 scale) {
            _scale = scale;
            if (_spawn) {
                _heroFields.heroScale.Begin(_scaleTime, scale);
                _heroTip.BeginScale(_scaleTime, scale);
            }
        }

        public float alphaAnim {
            get {
                return _spawn ? _heroFields.alphaAnim : _alpha;
            }
        }

        public float alphaFinal {
            get {
                return _spawn ? _heroFields.alphaFinal : _alpha;
            }
        }

        public void SetAlpha(float alpha, float time) {
            _alpha = alpha;
            if (_spawn) {
                _heroFields.SetAlpha(alpha, time);
            }
        }
        
        public bool blink {
            set {
                _blink = value;
                if (_spawn) {
                    _heroFields.blink = value;
                }
            }
        }

        /// <summary>
        /// 受击闪烁
        /// </summary>
        public void BlinkRed() {
            if (Pools.InCameraAndFPSOK(transform.position, Culling.Camera)) {
                if (_spawn) {
                    _heroFields.BlinkRed();
                }
            }
        }
        
        /// <summary>
        /// 播放队长技能动画
        /// </summary>
        public void PlayCaptainSkillAnim(string name) {
            if (_spawn) {
                _heroFields.heroAnim.Blend(name);
            }
        }

        public bool IsPlaying(string name) {
            if (_spawn) {
                return _heroFields.heroAnim.IsPlaying(name);
            }
            return false;
        }

        public void Play(string name, bool stop, bool setAnimIfInactive) {
            if (setAnimIfInactive) {
                _animName = name;
                _animStop = stop;
                if (_spawn) {
                    _heroFields.heroAnim.Play(name, stop);
                }
            } else {
                if (_spawn) {
                    _heroFields.heroAnim.Play(name, stop);
                }
            }
        }

        public void PlayQueue(string name) {
            _animName = name;
            _animStop = false;
            if (_heroFields) {
                _heroFields.heroAnim.PlayQueue(name);
            }
        }
        
        public Transform pointChushou {
            get {
                if (_spawn && _heroFields.pointChushou) {
                    return _heroFields.pointChushou;
                } else {
                    return transform;
                }
            }
        }

        public bool GetKingNamePosition(out Vector3 v3) {
            if (_spawn) {
                v3 = _heroTip.kingNamePosition;
                return true;
            }
            v3 = Vector3.zero;
            return false;
        }

        public bool GetBiaoqingPosition(out Vector3 v3) {
            if (_spawn) {
                v3 = _heroTip.biaoqingPosition;
                return true;
            }
            v3 = Vector3.zero;
            return false;
        }

        public void UpdateTipColor() {
            if (_spawn) {
                _heroTip.UpdateColor(groupCtrl);
            }
        }

        public void SetTipVisible(bool value) {
            _tipVisible = value;
            if (_spawn) {
                _heroTip.SetVisible(value);
            }
        }

        public void ShowEmoji(int id) {
            if (_spawn) {
                _heroTip.PlayBiaoqing(_offset, id);
            }
        }

        public void UpdateBloodSlider(bool blink = false) {
            if (_spawn) {
                _heroTip.SetBlood(_heroAgent.GetBloodSliderPercent(), blink);
            }
        }

        public void SetOffset(bool value) {
            _offset = value;
            if (_spawn) {
                _heroTip.heroPropTip.SetOffset(value);
            }
        }

        public void GroupBuffChixuDeactivate() {
            if (_spawn) {
                if (isCaptain) {
                    _heroTip.heroPropTip.Clear();
                }
            }
        }

        public void UpdateGroupBuffChixu() {
            if (_spawn) {
                var heroPropTip = _heroTip.heroPropTip;
                LSUtility.SetActiveIfNot(heroPropTip.gameObject, true);
                if (isCaptain) {
                    heroPropTip.UpdateGroupBuffChixu(groupCtrl.buff_chixu);
                } else {
                    heroPropTip.Clear();
                }
            }
        }

        public void OnGroupBuffChixuChange(obneto.game.model.IBuff iBuff, bool add, int count) {
            if (_spawn) {
                _heroTip.heroPropTip.OnGroupBuffChixuChange(iBuff, add, count);
            }
        }

        public void InitChixujiagongTip() {
            if (_spawn) {
                _heroTip.InitChixujiagong(_heroAgent.iUnit);
            }
        }

        public void UpdateChixujiagongTip() {
            if (_spawn) {
                int value = _heroAgent.heroData.buff_chixujiagongCount;
                _heroTip.SetChixujiagong(value);
            }
        }
    }

}
