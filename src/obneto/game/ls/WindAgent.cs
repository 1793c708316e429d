/*
 * Moves a block across the map as wind. It starts with a random heading, makes a large random turn
 * every _windIntervalBig seconds and a small random turn every _windIntervalSmall seconds. When it
 * reaches the grid edge, it turns back toward the map centre. Every heading change goes through
 * UpdateVelocity, which scales the unit direction by the per-frame wind speed. The half grid size
 * used for the edge test is computed once in OnInitialize.
 */
using Lockstep;
using UnityEngine;

namespace obneto.game.ls
{
    public class WindAgent : BlockAgent
    {
        /// <summary>
        /// Fixed-point distance per second; UpdateVelocity divides it by LSConst._1S_DeltaFrame,
        /// the same factor Move uses to turn seconds into frames.
        /// </summary>
        [FixedNumber(false,false,0,FPUtils.RawMultipler)]
        [SerializeField]
        private long _windSpeed = 2*FPUtils.RawMultipler;
        /// <summary>
        /// Seconds between large random turns.
        /// </summary>
        [SerializeField]
        private int _windIntervalBig = 5;
        /// <summary>
        /// Sets the range of small turns; Move uses half of it as the bound on either side.
        /// </summary>
        [SerializeField]
        private int _windIntervalAngel = 10;
        /// <summary>
        /// Seconds between small turns.
        /// </summary>
        [SerializeField]
        private int _windIntervalSmall = 1;

        /// <summary>
        /// Unit heading; the body velocity is always recomputed from it.
        /// </summary>
        private Vector2d _direct = Vector2d.up;
        private int _timeBig;
        private int _timeSmall;
        private long _halfWidth;
        private long _halfHeight;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _timeBig = 0;
            _timeSmall = 0;
            _direct = Vector2d.up;
            long angle = LSUtility.RandomRange(-411774L, 411774L);
            // Rotate takes the cosine and sine of the random angle, turning the up vector to a
            // random starting heading.
            _direct.Rotate(FixedMath.Trig.Cos(angle), FixedMath.Trig.Sin(angle));
            UpdateVelocity();
            // Half the grid size in fixed point; the edge test treats the map as centred on the
            // origin.
            _halfWidth = ((long) (GridManager.Settings.Width / 2)).Create();
            _halfHeight = ((long) (GridManager.Settings.Height / 2)).Create();
        }

        protected override void OnSimulate()
        {
            base.OnSimulate();
            Move();
        }

        void UpdateVelocity()
        {
            Body.Velocity = _direct * (_windSpeed / LSConst._1S_DeltaFrame);
        }

        protected virtual void Move()
        {
            // Big and small turns never happen on the same frame: when the big check fires, the
            // else branch is skipped and _timeSmall does not advance.
            if (_timeBig++ >= _windIntervalBig * LSConst._1S_DeltaFrame)
            {
                _timeBig = 0;
                long angle = LSUtility.RandomRange(-411774L, 411774L);
                _direct.Rotate(FixedMath.Trig.Cos(angle), FixedMath.Trig.Sin(angle));
                UpdateVelocity();
            }
            else if (_timeSmall++ >= _windIntervalSmall * LSConst._1S_DeltaFrame)
            {
                _timeSmall = 0;
                // Integer arithmetic: with the default 10 this is 5 * 205887 / 180 = 5719, so the
                // small turn is drawn between -5719 and 5719.
                long angle = _windIntervalAngel/2*205887L/180;
                angle = LSUtility.RandomRange(-angle, angle);
                _direct.Rotate(FixedMath.Trig.Cos(angle), FixedMath.Trig.Sin(angle));
                UpdateVelocity();
            }

            Vector2d pos = Body.Position;
            // Outside the half extents, the heading is set to point from the position to the
            // origin. This runs after the turns, so it overrides a random turn made on the same
            // frame.
            if (pos.x <= -_halfWidth || pos.x >= _halfWidth || pos.y <= -_halfHeight || pos.y >= _halfHeight)
            {
                _direct = new Vector2d(-pos.x, -pos.y);
                _direct.Normalize();
                UpdateVelocity();
            }
        }
    }
}
