/*
 * Tints a target marker's child sprites between a cancel color and their own colors; Get attaches
 * the component at most once per object and snapshots each sprite's color at that moment.
 */
using UnityEngine;

namespace obneto.game.ls
{
    public class SkillMubiao : MonoBehaviour
    {
        private UISprite[] _sprites;

        private Color[] _colors;

        public static SkillMubiao Get(GameObject go)
        {
            SkillMubiao sm = go.GetComponent<SkillMubiao>();
            if (!sm)
            {
                sm=go.AddComponent<SkillMubiao>();
                sm.Init();
            }
            return sm;
        }

        private void Init()
        {
            _sprites=GetComponentsInChildren<UISprite>();
            _colors=new Color[_sprites.Length];
            for (int i=0; i<_sprites.Length; i++)
            {
                _colors[i]=_sprites[i].color;
            }
        }

        public void SetCancel(bool value)
        {
            for (int i=0; i<_sprites.Length; i++)
            {
                UISprite sprite = _sprites[i];
                // _colors is index-aligned with _sprites, so each sprite gets back exactly its own
                // cached color.
                sprite.color=value?LSData.CancelColor:_colors[i];
            }
        }
    }
}
