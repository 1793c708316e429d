/*
 * Base class for hero behaviour tree actions. It finds the hero agent on the same object once and
 * caches it, and reads the hero's group, data and movement through the hero on each access.
 */
using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 英雄行为树的动作基类: 取到挂着这棵树的英雄, 以及它的组, 数据和移动
    /// </summary>
    public abstract class HeroAction : Action
    {
        private HeroAgent _heroAgent;

        /// <summary>
        /// 行为树所在的英雄
        /// </summary>
        public HeroAgent heroAgent
        {
            get
            {
                // Looked up only while unset; if no HeroAgent is present it stays null and is
                // searched again next time.
                if (_heroAgent == null)
                {
                    _heroAgent = this.gameObject.GetComponent<HeroAgent>();
                }
                return _heroAgent;
            }
        }

        /// <summary>
        /// 英雄所在的组 (英雄回池后会换组, 不缓存)
        /// </summary>
        public GroupCtrl groupCtrl
        {
            get { return heroAgent.groupCtrl; }
        }

        public HeroData heroData
        {
            get { return heroAgent.heroData; }
        }

        public Move move
        {
            get { return heroAgent.move; }
        }
    }
}
