/*
 * Plays a hero's birth animation for a set number of frames, then marks the hero normal and
 * standing.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 出生: 出生动画 (IUnit.bornAnimFrame 帧) 放完前不能攻击也不能被攻击, 放完站立 (bornState 转为 Normal); 不在出生中时失败
    /// </summary>
    [TaskCategory("ls")]
    public class PlayBorn : HeroAction
    {
        private int _time;

        public override void OnStart()
        {
            _time = LSTime.time + heroData.iUnit.bornAnimFrame;
        }

        public override TaskStatus OnUpdate()
        {
            if (heroData.bornState != HeroAgent.BornState.Born)
            {
                return TaskStatus.Failure;
            }
            // For example, started at frame 100 with 30 birth frames, it runs through frame 129
            // and succeeds at 130; a bornState other than Born fails it earlier.
            if (LSTime.time < _time)
            {
                return TaskStatus.Running;
            }
            heroData.bornState = HeroAgent.BornState.Normal;
            heroAgent.Play(Anim.Stand);
            return TaskStatus.Success;
        }
    }
}
