/*
 * Drives a pulsing tint on the hero's blink sprites. SetActive toggles both this tweener and the
 * sprite objects, and enabling restarts a ping-pong tween whose updates lerp the sprite color
 * between two fixed colors.
 */
using obneto.game.model;
using UnityEngine;

namespace obneto.game.ls {
    public class HeroBlink : UITweener {

        private static Color blinkFrom = new Color32(251, 255, 0, 57);
        private static Color blinkTo = new Color32(255, 190, 0, 255);
        private static float blinkDuration = 0.2f;
        private static Style blinkStyle = Style.PingPong;

        public HeroFields heroFields;

        public void SetActive(bool value) {
            // Calling again with the current state does nothing, so an active blink is not
            // restarted.
            if (enabled != value) {
                enabled = value;
                var sprites = heroFields.blinkSprites;
                for (int i = 0, count = sprites.Length; i < count; ++i) {
                    sprites[i].gameObject.SetActive(value);
                }
                if (value) {
                    style = blinkStyle;
                    BeginReset(duration);
                }
            }
        }

        public Color value {
            set {
                var sprites = heroFields.blinkSprites;
                for (int i = 0, count = sprites.Length; i < count; ++i) {
                    sprites[i].color = value;
                }
            }
        }

        protected override void OnUpdate(float factor, bool isFinished) {
            // A factor of 0 gives blinkFrom and 1 gives blinkTo, written to every blink sprite.
            value = Color.Lerp(blinkFrom, blinkTo, factor);
        }

    }

}
