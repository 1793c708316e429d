/*
 * Base class for hero behaviour tree conditions, together with the conditions themselves. Each
 * condition reads one flag from the hero or its group and returns Success or Failure, never
 * Running. This lets a tree branch check state that is set outside the tree.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 英雄行为树的条件基类: 挂着这棵树的英雄和它的组 (命令设下的标记由这些条件看, 见 README 的行为树)
    /// </summary>
    public abstract class HeroConditional : Conditional
    {
        private HeroAgent _heroAgent;

        public HeroAgent heroAgent
        {
            get
            {
                // Cached after the first lookup of the HeroAgent on the tree's object.
                if (_heroAgent == null)
                {
                    _heroAgent = this.gameObject.GetComponent<HeroAgent>();
                }
                return _heroAgent;
            }
        }

        public GroupCtrl groupCtrl
        {
            // Read through the hero on every call rather than cached.
            get { return heroAgent.groupCtrl; }
        }

        protected static TaskStatus Status(bool value)
        {
            return value ? TaskStatus.Success : TaskStatus.Failure;
        }
    }

    /// <summary>死了 (血没了, 或自爆等强制死亡)</summary>
    [TaskCategory("ls")]
    public class IsDead : HeroConditional
    {
        public override TaskStatus OnUpdate()
        {
            return Status(heroAgent.heroData.isDead);
        }
    }

    /// <summary>点了地面 (CommandPos Click), 还没走 (MoveToClick 取走)</summary>
    [TaskCategory("ls")]
    public class TouchClick : HeroConditional
    {
        public override TaskStatus OnUpdate()
        {
            return Status(heroAgent.touchClick);
        }
    }

    /// <summary>按着摇杆 (CommandPos Drag, 到 DragCancel)</summary>
    [TaskCategory("ls")]
    public class TouchDrag : HeroConditional
    {
        public override TaskStatus OnUpdate()
        {
            return Status(heroAgent.touchDrag);
        }
    }

    /// <summary>组有集火的英雄 (CommandHeroOperation Converge)</summary>
    [TaskCategory("ls")]
    public class HasConvergeHero : HeroConditional
    {
        public override TaskStatus OnUpdate()
        {
            // The truth test on convergeHero is false when no hero is set, so IsActive is read
            // only when one exists. A focus target that is set but inactive also fails.
            return Status(groupCtrl.convergeHero && groupCtrl.convergeHero.IsActive);
        }
    }

    /// <summary>要排阵型 (阵型按着, 或点了阵型还没排完)</summary>
    [TaskCategory("ls")]
    public class NeedFormation : HeroConditional
    {
        public override TaskStatus OnUpdate()
        {
            return Status(heroAgent.needFormation);
        }
    }
}
