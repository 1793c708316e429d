/*
 * Scatters skill regions around itself at intervals for a fixed time. Both timers hold absolute
 * LSTime.time frame numbers. The emission check runs before the expiry check, so a tick due on the
 * last frame still fires.
 */
using Lockstep;
using UnityEngine;
using obneto.game.model;

namespace obneto.game.ls
{
    public class SkillDropAgent : Agent
    {
        #region Member
        public SkillAgentParam bulletParam;
        ISkill _iSkill;
        int _time;
        int _tickTime;
        long _radius;
        #endregion

        protected override void OnInitialize()
        {
            _iSkill = bulletParam.iSkill;
            _time = LSTime.time + _iSkill.emitDuration.ToFrame();
            _tickTime = LSTime.time + _iSkill.emitInterval.ToFrame();
            _radius = bulletParam.srcHeroData.curRadius;
        }

        protected override void OnSimulate()
        {
            if (LSTime.time >= _tickTime)
            {
                _tickTime = LSTime.time + _iSkill.emitInterval.ToFrame();

                var angle = LSUtility.GetRandomOne().Mul(411774L);//2π
                // The distance ranges from _radius up to skillRange minus half of hitRange. For
                // example, skillRange 10, hitRange 4 and radius 1 give 1 to 8 as the random factor
                // goes from 0 to 1.
                var dis = LSUtility.GetRandomOne().Mul(_iSkill.skillRange - (_iSkill.hitRange / 2) - _radius) + _radius;//最小不要太贴近
                var offset = new Vector2d(FixedMath.Trig.Cos(angle), FixedMath.Trig.Sin(angle)) * dis;
                SkillAgentCreator.CreateSkillRegion(bulletParam.srcGroup, bulletParam.srcHeroData, bulletParam.iSkill, offset, Body.Position);
            }

            if (LSTime.time >= _time)
            {
                Destroy();
            }
        }

        protected override void OnDeactivate()
        {
        }
    }
}
