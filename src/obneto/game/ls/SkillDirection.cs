/*
 * Drives an arrow indicator for aiming a skill: Create instantiates the arrow under the battle
 * scene's skill indicator parent and caches its sprite, then callers show or hide it, stretch it
 * with SetLength, turn it with SetDirection and tint it with SetCancel.
 */
using UnityEngine;

namespace obneto.game.ls
{
    public class SkillDirection : MonoBehaviour
    {
        public bool isShow;

        private UISprite _sprite;
        private Color _spriteColor;

        private float _baseHeight;

        private void Init()
        {
            // The first child sprite's color and height are kept as the reference for SetCancel
            // and SetLength.
            _sprite=GetComponentInChildren<UISprite>();
            _spriteColor=_sprite.color;
            _baseHeight=_sprite.height;
        }

        public void Show()
        {
            isShow=true;
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            isShow=false;
            gameObject.SetActive(false);
        }

        public void SetLength(float length)
        {
            // Example: a base height of 200 with length 3 gives 200*0.5*3 = 300.
            _sprite.height=Mathf.RoundToInt(_baseHeight*0.5f*length);
        }

        public void SetDirection(Vector3 pos, Vector3 direct)
        {
            transform.localPosition=pos;
            // Atan2 gives the angle from +x; subtracting 90 makes the sprite's up axis follow
            // direct, so (0,1) yields 0 degrees and (1,0) yields -90.
            transform.localEulerAngles=new Vector3(0f, 0f, Mathf.Atan2(direct.y, direct.x)*Mathf.Rad2Deg-90f);
        }

        public void SetCancel(bool value)
        {
            _sprite.color=value?LSData.CancelColor:_spriteColor;
        }

        #region Pools

        public static SkillDirection Create()
        {
            Transform parent=Manager.GetScene<BattleLSScene>().skillDirectParent;
            Transform ui=Pools.InstantiateUI(BattleLSScene.ui_jiantou, parent);
            SkillDirection ctrl=ui.gameObject.AddComponent<SkillDirection>();
            ctrl.Init();
            return ctrl;
        }

        #endregion
    }
}
