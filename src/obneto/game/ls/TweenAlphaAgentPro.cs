/*
 * Tween that fades a hero's bounds widget and, when it has particles, its particle set together.
 * The value property caches both targets on first use and writes the same alpha to each. OnUpdate
 * lerps between from and to by the tween factor. A zero or negative duration jumps straight to the
 * end and disables the tween.
 */
using obneto.game;

namespace obneto.game.ls
{    
    public class TweenAlphaAgentPro : UITweener
    {
        public HeroFields heroFields;

        UIRect    _rect = null;
        bool      _cached = false;
        ParticleFields _particleFields = null;
        float     from = 1f;
        float     to = 1f;

        /// <summary>
        /// heroFields must be assigned before value is first read or written; an empty particle
        /// array is treated as no particles.
        /// </summary>
        void Cache() { _cached = true; _rect = heroFields.boundsWidget; var particles = heroFields.paricleFields; if(particles != null && particles.particles.Length > 0) { _particleFields = particles; }} 

        public float value
        {
            get
            {
                if (!_cached) Cache();
                return _rect.alpha;
            }
            set
            {
                if (!_cached) Cache();
                _rect.alpha = value;
                if(_particleFields != null) _particleFields.alpha = value;
            }
        }

        override protected void OnUpdate (float factor, bool isFinished) { value = UnityEngine.Mathf.Lerp(from, to, factor); }

        public override void Begin ()
        {
            Begin (duration, from, to);
            if (duration > 0f) Sample (0f, false);
        }

        public void Begin (float duration) {
            Begin(duration, from, to);
            if (duration > 0f) Sample (0f, false);
        }       

        public void Begin (float duration, float to) {
            // Starts from the current alpha, so a new fade continues from wherever the last one
            // stopped.
            Begin(duration, value, to);
        }

        public void Begin (float duration, float from, float to)
        {
            BeginReset (duration);
            this.from = from;
            this.to = to;
            if (duration <= 0f) 
            {
                Sample (1f, true);
                enabled = false;
            }
        }
    }

}
