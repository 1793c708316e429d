/*
 * Pooled buff records and the data that seeds them. BuffParam holds a buff's base amounts and
 * per-level upgrade amounts. Buff turns them into a level-scaled value, value2 and a duration in
 * frames, and BuffUserData carries who applied the buff. Buff owns its BuffUserData: replacing or
 * clearing it through the userData setter returns the old one to Pools.pools.buffUserData. Init
 * runs when a buff is created, ResetMax merges a repeat application into it, and Simulate is
 * called once per frame until it reports expiry.
 */
using obneto.game.ls;
using Lockstep;
using UnityEngine;
using obneto.game.model;

namespace obneto.game.ls
{
    /// <summary>
    /// Base amounts apply at level 1; each Upgrade field is added once for every level above 1 by
    /// Buff.GetLevelValue.
    /// </summary>
    public class BuffParam
    {
        public IBuff iBuff { get; set; }
        public BuffType type { get; set; }
        public long duration { get; set; }
        public long durationUpgrade { get; set; }
        public long value { get; set; }
        public long valueUpgrade { get; set; }
        public long value2 { get; set; }
        public long value2Upgrade { get; set; }
    }

    public class BuffUserData : ISpawnable
    {
        public HeroData heroData;
        public bool fengkoujiajiansu;
        public GroupCtrl groupCtrl;
        public long attackValue;
        public string attackName;
        public Vector2d direction;//Dst->src

        /// <summary>
        /// Both pool hooks clear every field, so a reused instance never carries over the previous
        /// hit's group, attack or direction.
        /// </summary>
        public void OnDespawned()
        {
            heroData = null;
            fengkoujiajiansu = false;
            groupCtrl = null;
            attackValue = 0;
            attackName = null;
            direction = Vector2d.zero;
        }

        public void OnSpawned()
        {
            heroData = null;
            fengkoujiajiansu = false;
            groupCtrl = null;
            attackValue = 0;
            attackName = null;
            direction = Vector2d.zero;
        }

        public static BuffUserData Spawn()
        {
            return Pools.pools.buffUserData.Spawn();
        }

        public static void Despawn(BuffUserData userData)
        {
            Pools.pools.buffUserData.Despawn(userData);
        }
    }

    public class Buff : ISpawnable
    {
        public int fastId;

        BuffType _type;
        IBuff _iBuff;

        int _duration;
        int _time;
        long _value;
        long _value2;
        BuffUserData ___userData;

        int _level;

        public BuffType type { get { return _type; } }
        public IBuff iBuff { get { return _iBuff; } }
        public long value { get { return _value; } }
        public long value2 { get { return _value2; } }
        /// <summary>
        /// Setting a different instance despawns the old one back to its pool. Assigning the same
        /// instance again does nothing, so it is not despawned twice.
        /// </summary>
        public BuffUserData userData
        {
            get { return this.___userData; }
            set
            {
                if (this.___userData != value)
                {
                    if (this.___userData != null)
                    {
                        BuffUserData.Despawn(___userData);
                    }
                    this.___userData = value;
                }
            }
        }

        public void OnSpawned()
        {
            fastId = 0;
            this._type = BuffType.chaofeng;
            this._iBuff = null;
            this._duration = 0;
            this._time = 0;
            this._value = 0;
            this._value2 = 0;
            userData = null;
            _level = 0;
        }

        public void OnDespawned()
        {
            userData = null;
        }

        /// <summary>
        /// The duration is computed from level-scaled amounts, then converted with ToFrame, and
        /// _time restarts at 0. For the fengkoujiajiansu type, userData must be non-null because
        /// its flag is read here. When that flag is false the duration is halved, e.g. 30 frames
        /// become 15, and a negative duration stays negative under the arithmetic shift.
        /// </summary>
        public void Init(BuffParam param, int level, BuffUserData userData)
        {
            _level = level;
            this._type = param.type;
            this._iBuff = param.iBuff;

            this._duration = GetLevelValue(param.duration, param.durationUpgrade).ToFrame();
            this._value = GetLevelValue(param.value, param.valueUpgrade);
            this._value2 = GetLevelValue(param.value2, param.value2Upgrade);
            this.userData = userData;

            this._time = 0;

            if (this._type == BuffType.fengkoujiajiansu && !userData.fengkoujiajiansu)
            {
                this._duration >>= 1;
            }
        }

        /// <summary>
        /// Merges a repeat application: level, value and value2 only grow, and the new amounts use
        /// the raised level. The duration is replaced only if the new one exceeds what is left. For
        /// example, duration 100 at time 60 leaves 40, so a new 50 restarts at time 0 with 50,
        /// while a new 30 is ignored. The type is kept and the new userData replaces the old.
        /// </summary>
        public void ResetMax(BuffParam param, int level, BuffUserData userData)
        {
            _level = level > _level ? level : _level;
            this.userData = userData;

            this._value = _value.Max(GetLevelValue(param.value, param.valueUpgrade));
            this._value2 = _value2.Max(GetLevelValue(param.value2, param.value2Upgrade));
            var newDuration = GetLevelValue(param.duration, param.durationUpgrade).ToFrame();
            if (this._type == BuffType.fengkoujiajiansu && !userData.fengkoujiajiansu)
            {
                newDuration >>= 1;
            }

            if (_duration - _time < newDuration)
            {
                this._time = 0;
                this._duration = newDuration;
            }
        }

        /// <summary>
        /// Returns cur at level 1 or below, or when there is no upgrade. Otherwise it adds upgrade
        /// times the number of levels above 1 through FixedMath, so level 3 adds Mul(upgrade, 2).
        /// </summary>
        long GetLevelValue(long cur, long upgrade)
        {
            if (_level <= 1 || upgrade == 0)
                return cur;

            return FixedMath.Add(cur, FixedMath.Mul(upgrade, _level - 1));
        }

        public void ResetTime(int duration)
        {
            this._time = 0;
            this._duration = duration;
        }

        /// <summary>
        /// Returns true once the time passes the duration. With a duration of 2 the third call
        /// returns true, and 0 expires on the first call. A negative duration never expires and
        /// does not advance _time.
        /// </summary>
        public bool Simulate()
        {
            if (_duration >= 0)
            {
                if (++_time > _duration)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
