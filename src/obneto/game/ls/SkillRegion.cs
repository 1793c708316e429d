/*
 * Shows a skill's range circle with an optional target marker: Create instantiates the circle and
 * gives it its own SpawnPool, Show sizes the circle and spawns the marker from that pool,
 * SetPosition moves the circle and slides the marker inside it, and Hide returns the marker.
 * _length carries the circle radius from Show to SetPosition.
 */
using obneto.game.model;
using PathologicalGames;
using UnityEngine;

namespace obneto.game.ls
{
    public class SkillRegion : MonoBehaviour
    {
        #region member

        public bool isShow;

        private Transform _fanwei;
        private SkillMubiao _mubiao;

        private SpawnPool _pool;

        private UISprite _sprite;
        private Color _spriteColor;

        private float _length;

        #endregion

        #region method

        private void Init()
        {
            _fanwei=transform.Find("fanwei");
            // Each region owns its own pool, and Hide despawns markers back into it.
            _pool=gameObject.AddComponent<SpawnPool>();
            _sprite=_fanwei.GetChild(0).GetComponent<UISprite>();
            _spriteColor=_sprite.color;
        }

        public void Show(ISkill skill)
        {
            isShow=true;
            gameObject.SetActive(true);
            _length=Lockstep.FixedMath.ToFloat(skill.skillRange);
            // The scale is the diameter: a skillRange of 3 gives a scale of 6.
            _fanwei.localScale=new Vector3(_length*2, _length*2, 1);

            // A marker spawned earlier is kept until Hide, even when this skill differs.
            if (_mubiao==null && !string.IsNullOrEmpty(skill.targetEffectUI))
            {
                _mubiao=SkillMubiao.Get(Pools.Spawn<Transform>(_pool, null, skill.targetEffectUIPath).gameObject);
                XLUITools.ResetLocal(_mubiao.transform);
            }
            float range=Lockstep.FixedMath.ToFloat(skill.hitRange);
            if (_mubiao)
            {
                _mubiao.transform.localScale=new Vector3(range*2, range*2, 1);
            }
        }

        public void Hide()
        {
            if (_mubiao)
            {
                Pools.Despawn<Transform>(_pool, _mubiao.transform);
                _mubiao=null;
            }
            isShow=false;
            gameObject.SetActive(false);
        }

        public void SetPosition(Vector3 pos, Vector3 direct)
        {
            transform.localPosition=pos;
            // direct.z carries a distance factor rather than a coordinate; it is read out and
            // cleared before the xy direction is normalized. Example: direct (1,0,0.5) with
            // _length 4 puts the marker at (2,0,0).
            float length=direct.z;
            direct.z=0;
            if (_mubiao)
            {
                _mubiao.transform.localPosition=direct.normalized*length*_length;
            }
        }

        public void SetCancel(bool value)
        {
            _sprite.color=value?LSData.CancelColor:_spriteColor;
            if (_mubiao)
            {
                _mubiao.SetCancel(value);
            }
        }

        #endregion

        #region Pools

        public static SkillRegion Create()
        {
            Transform parent=Manager.GetScene<BattleLSScene>().skillDirectParent;
            Transform ui=Pools.InstantiateUI(BattleLSScene.ui_fanwei, parent);
            SkillRegion ctrl=ui.gameObject.AddComponent<SkillRegion>();
            ctrl.Init();
            return ctrl;
        }

        #endregion
    }
}
