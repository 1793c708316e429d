/*
 * Defines the battle agent for a hun pickup and the factory that places one. HunCreator chooses a
 * position: a random walkable point, a point offset from a hero, or a dead hero's position. It
 * then creates the agent through AgentCreator, assigns hunParam and calls Initialize, and
 * registers the agent with LSBattleManager. HunAgent's OnInitialize reads biggerCount from
 * hunParam and uses it to scale the body radius and the transform.
 */
using UnityEngine;
using Lockstep;

namespace obneto.game.ls {
    public class HunAgent : Agent {
        [SerializeField]
        private UIWidgetVisibleInCamera _widgetVisible;
        public UIWidgetVisibleInCamera widgetVisible {
            get {
                return _widgetVisible;
            }
        }

        public HunParam hunParam;
        /// <summary>
        /// Always true, so every hun agent requests an influencer.
        /// </summary>
        public override bool createInfluencer {
            get {
                return true;
            }
        }

        /// <summary>
        /// 吃了多少hun多长的
        /// </summary>
        public int biggerCount {
            get {
                return hunParam.biggerCount;
            }
        }

        private obneto.game.model.IBlock _iBlock;
        /// <summary>
        /// These radii are fixed-point values in which 65536 stands for 1.0.
        /// </summary>
        private const long initHunRadius = 11141;// 0.17*65536=11141
        private const long addHunRadius = 13107;// 0.20*65536=13107

        protected override void OnInitialize() {
            // The contact mask comes from LSData.hunBlock, so which bodies a hun touches is set
            // there rather than per instance.
            _iBlock = LSData.hunBlock;
            Body.contactMask = _iBlock.contactMask;
            _widgetVisible.ResetBounds();
            Refresh();
            // The rate starts at 65536, which is 1.0 in fixed point, and grows with biggerCount.
            // With biggerCount 0 the rate is exactly 1.0, so the radius stays initHunRadius.
            long rate = 65536L + FixedMath.Mul(addHunRadius, biggerCount);
            Body.SetRadius(FixedMath.Mul(initHunRadius, rate));
            // The same rate is converted to float and applied to x and y, so the visual scale
            // follows the body radius.
            float sqrtLocalScale = FixedMath.ToFloat(rate);
            transform.localScale = new Vector3(sqrtLocalScale, sqrtLocalScale);
        }

        protected override void OnDeactivate() {
           
        }

        public void Refresh() {
        }
       
        protected override void OnAgentSetup(Vector2d pos) {
           
        }


        protected override void OnAgentDestroy() {
           
        }
    }

    public class HunCreator {
        /// <summary>
        /// 随机设置武魂
        /// </summary>
        /// <returns></returns>
        public static HunAgent Create() {
            LSBattleManager mg = LSBattleManager.instance;
            // The random position comes from the battle manager's lockstep random walkable point.
            Vector2d pos = mg.GetLSRandomWalkablePos();
            return Create(pos, HunType.World);
        }
        /// <summary>
        /// 根据英雄位置和方向创建武魂 
        /// </summary>
        /// <param name="heroPos">英雄位置</param>
        /// <param name="direct">方向*距离</param>
        /// <returns></returns>
        public static HunAgent Create(Vector2d heroPos, Vector2d direct) {
            Vector2d pos =GetWalkablePosFromDirect(heroPos, direct);
            return Create(pos, HunType.World);
        }

        public static Vector2d GetWalkablePosFromDirect(Vector2d heroPos,Vector2d direct){
            LSBattleManager mg = LSBattleManager.instance;
            return mg.GetWalkablePosFromDirect(heroPos, direct);
        }

        /// <summary>
        /// 创建英雄死后掉落的hun
        /// </summary>
        /// <param name="hero"></param>
        public static HunAgent CreateHunFromHeroDead(HeroAgent hero){
            LSBattleManager mg = LSBattleManager.instance;
            // 在死亡位置创建
            Vector2d heroPos = hero.Body.Position;
            //判断此点是否可行走的,如果不可行走则不创建
            if (!LSBattleManager.instance.IsWalkable(heroPos)) {
                return null;
            }
            int biggerCount = hero.heroData.biggerCount;
            // The hero's biggerCount is passed on, so the dropped hun is scaled to match the hero.
            return Create(heroPos, HunType.Hero, biggerCount);
        }

        public static HunAgent Create(Vector2d pos, HunType hunType, int biggerCount = 0) {
            HunAgent hun = (HunAgent)AgentCreator.Create(SpawnType.Hun, BattleLSScene.ls_hun);
            // hunParam is set before Initialize, and OnInitialize reads biggerCount from it.
            hun.hunParam = new HunParam {
                type = hunType,
                biggerCount = biggerCount,
            };
            hun.Initialize(pos, null);
            // Registering with LSBattleManager comes after Initialize, so the manager receives an
            // agent whose radius and scale are already set.
            LSBattleManager.instance.AddHun(hun);
            return hun;
        }
    }
}
