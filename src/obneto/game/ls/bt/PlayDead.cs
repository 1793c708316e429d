/*
 * Plays the death animation, waits its frame count, then has the group destroy the hero.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 死亡: 放死亡动画 (IUnit.deadAnimFrame 帧), 放完由组把它销毁 (GroupCtrl.DestroyFromDead: 计分, 掉魂, 队长死了全组死)
    /// </summary>
    [TaskCategory("ls")]
    public class PlayDead : HeroAction
    {
        private int _time;

        public override void OnStart()
        {
            _time = LSTime.time + heroData.iUnit.deadAnimFrame;
            heroAgent.Play(Anim.Dead);
        }

        public override TaskStatus OnUpdate()
        {
            if (LSTime.time < _time)
            {
                return TaskStatus.Running;
            }
            // Reached only once the frames have passed, so destruction never happens
            // mid-animation.
            groupCtrl.DestroyFromDead(heroAgent);
            return TaskStatus.Success;
        }
    }
}
