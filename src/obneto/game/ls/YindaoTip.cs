/*
 * Manages floating tip labels drawn from one shared spawn pool. Spawn takes an instance, and Set
 * places it above a world point with the block's localized tip text. Each instance returns itself
 * to the pool once its animation stops.
 */
using Lockstep;
using PathologicalGames;
using UnityEngine;

namespace obneto.game.ls
{
    public class YindaoTip : MonoBehaviour
    {
        private static SpawnPool _yindaoPool;

        public UILabel label;

        public UISprite bg;

        public Animation anim;

        private static SpawnPool yindaoPool
        {
            get
            {
                // Unity's object truth test also fails for a destroyed pool, so the pool is
                // rebuilt under the battle scene's overlap layer whenever it is missing or
                // destroyed.
                if (!_yindaoPool)
                {
                    var scene = Manager.GetScene<BattleLSScene>();
                    var obj2 = new GameObject("YindaoTip");
                    obj2.transform.ResetParent(scene.overlap.transform);
                    _yindaoPool = obj2.AddComponent<SpawnPool>();
                    return _yindaoPool;
                }
                return _yindaoPool;
            }
        }

        public static YindaoTip Spawn()
        {
            var res = Pools.Load(BattleLSScene.ui_yindao_tip) as GameObject;
            var view = yindaoPool.Spawn<YindaoTip>(res);
            return view;
        }

        private static void Despawn(YindaoTip yindaoTip)
        {
            yindaoPool.Despawn(yindaoTip);
        }

        public void Set(Vector3 pos, obneto.game.model.IBlock iBlock)
        {
            transform.ResetLocal();
            // The world point is converted into the parent's local space and raised by the block's
            // tipYOffset; the background is then sized to the label width plus 75.
            pos = transform.parent.InverseTransformPoint(pos);
            transform.localPosition = new Vector3(pos.x, pos.y + iBlock.tipYOffset.ToFloat(), pos.z);
            label.text = iBlock.tip.Local();
            bg.width = label.width + 75;
        }

        private void Update()
        {
            // This check runs every frame, so a tip stays out exactly as long as its animation
            // plays.
            if (!anim.isPlaying)
            {
                Despawn(this);
            }
        }
    }
}
