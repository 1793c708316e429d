/*
 * Drives one skill button: the cooldown fill, the stored-charge count and whether the button can
 * be pressed. Init binds the skill and returns the collider's listener for the caller to wire.
 * SetSkillCD is then called with the current cooldown and charge count, and it enables or disables
 * the collider through SetBoxColliderEnable. That method changes the visuals and restarts the icon
 * animation only when the enabled state actually flips.
 */
using UnityEngine;
using Lockstep;

namespace obneto.game.ls
{
    public class UILSSkillIcon : MonoBehaviour
    {
        public UISprite fillSprite;
        public UISprite iconSprite;
        public UISprite iconSprite2;
        public UISprite iconSprite3;
        public BoxCollider boxCollider;
        public Animation anim; // 技能图标闪动动画

        public UILabel labelCount;
        public UIRocker rocker;
        private obneto.game.model.ISkill iSkill;
        private int _lastCount;

        public void Init(obneto.game.model.ISkill iSkill, out UIEventListener listener)
        {
            listener = UIEventListener.Get(boxCollider.gameObject);
            // The serialized anim is replaced by the Animation on this object.
            anim = GetComponent<Animation>();

            this.iSkill = iSkill;

            iconSprite.spriteName = iSkill.icon;
            iconSprite2.spriteName = iSkill.icon;

            // -1 never matches a real count, so the first SetSkillCD with a visible label always
            // writes the text.
            _lastCount = -1;
            // Starts with an empty fill and a disabled collider; cur / float.MaxValue is 0.
            SetSkillCD(0, float.MaxValue, 0);
            // The count is shown only for skills that store more than one charge.
            labelCount.gameObject.SetActive(iSkill.storeCount > 1);
        }

        public void SetSkillCD(float cur, float max, int count)
        {
            // The fill is the cooldown fraction clamped to 0..1. For example, cur 3 and max 6
            // gives 0.5.
            var t = fillSprite.fillAmount = Mathf.Clamp01(cur / max);
            // Any stored charge makes the button usable.
            if (count > 0)
            {
                SetBoxColliderEnable(true);
            }
            else
            {
                SetBoxColliderEnable(false);
            }

            // The text is rebuilt only when the count changes, and only while the label is shown.
            if (labelCount.gameObject.activeSelf && _lastCount != count)
            {
                labelCount.text = LSData.ToStringFast(count);
                _lastCount = count;
            }
        }

        public void SetBoxColliderEnable(bool value)
        {
            // Returns early when nothing changes, so that per-update calls don't restart the
            // animation every time.
            if (boxCollider.enabled == value)
            {
                return;
            }

            boxCollider.enabled = value;

            anim.Stop();
            // Enabling gives the icon full alpha and plays the animation. Disabling hides the two
            // extra icons and dims the main one.
            if (value)
            {
                iconSprite.color = new Color(1f, 1f, 1f, 1f);
                anim.Play();
            }
            else
            {
                iconSprite2.gameObject.SetActiveIfNot(false);
                iconSprite3.gameObject.SetActiveIfNot(false);
                iconSprite.color = new Color(1f, 1f, 1f, 0.5882353f);
            }
        }
    }
}
