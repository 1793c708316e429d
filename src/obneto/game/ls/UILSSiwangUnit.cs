/*
 * Shows one king entry: its skill icon and a pooled hero model under point, with the particle
 * effects off for UI display. The entry keeps its king so that the click and press callbacks can
 * hand themselves back to UILSSiwang.
 */
using System;
using Lockstep;
using PathologicalGames;
using UnityEngine;

namespace obneto.game.ls
{
    public class UILSSiwangUnit : MonoBehaviour
    {
        public GameObject button;
        public Transform point;
        public UISprite jineng;
        public GameObject xuanzhong;

        private obneto.game.model.IKing _iKing;
        public obneto.game.model.IKing iKing
        {
            get { return this._iKing; }
        }

        /// <summary>
        /// The previous model under point goes back to the pool before the new one is spawned, so
        /// point holds at most one model after each call.
        /// </summary>
        public void Refresh(obneto.game.model.IKing iKing, SpawnPool pool, UIPanel panel)
        {
            _iKing = iKing;
            jineng.spriteName = iKing.iSkill.icon;
            if (point.childCount > 0)
            {
                Pools.Despawn<Transform>(pool, point.GetChild(0));
            }

            var aa = Pools.Spawn<Transform>(pool, iKing.prefabPath);
            aa.ResetParent(point);
            SetHeroXffectOnUI(aa, panel);
        }

        public static void SetHeroXffectOnUI(Transform trans, UIPanel panel)
        {
            // Layer 5 is Unity's built-in UI layer, so the model renders with the UI camera.
            // Particle systems are turned off, not removed.
            NGUITools.SetLayer(trans.gameObject, 5);
            var particleSystems = trans.GetComponentsInChildren<ParticleSystem>();
            foreach (var ps in particleSystems)
            {
                ps.gameObject.SetActive(false);
            }
        }

        public void SetColor(Color color)
        {
            // Needs a HeroFields component on the spawned model; with no model, the call does
            // nothing.
            if (point.childCount > 0)
            {
                point.GetChild(0).gameObject.GetComponent<HeroFields>().colorInUI = color;
            }
        }

        public void SetCallback(Action<UILSSiwangUnit> action)
        {
            UIEventListener.Get(button).onClick = (a) => { action(this); };
        }

        public void SetPress(Action<UILSSiwangUnit, bool> action)
        {
            // The press is listened for on the skill icon, not on the button, so holding the icon
            // shows the tip and a click on the button selects the king.
            var listener = UIEventListener.Get(jineng.gameObject);
            listener.onPress = (go, isPress) => { action(this, isPress); };
        }
    }
}
