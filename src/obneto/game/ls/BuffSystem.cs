/*
 * Keeps a unit's active buffs in a FastBucket slot array, indexed by buff type for the overlay
 * modes that merge repeats, and advances them each frame. Add filters and merges incoming
 * BuffParams, and Simulate ticks every buff and removes expired ones. Every addition, refresh and
 * removal is reported through onBuffChange, and removed buffs go back to Pools.pools.buffs.
 */
using System.Collections.Generic;
using Lockstep;
using obneto.game.model;

namespace obneto.game.ls
{
    public class BuffSystem : ISpawnable
    {
        /// <summary>
        /// Listeners get the buff and true when it is added or refreshed, or false just before it
        /// returns to the pool.
        /// </summary>
        public ActionList<Buff, bool> onBuffChange;
        public FastBucket<Buff> buffs;
        /// <summary>
        /// Maps an int-cast BuffType to its buff for the Max and Overlying overlays; Independent
        /// buffs are stored in buffs only.
        /// </summary>
        Dictionary<int, Buff> _buffsIndex;

        IUnit _iUnit;

        /// <summary>
        /// Containers are built only on first spawn. On reuse they are already empty because
        /// OnDespawned ran RemoveAll.
        /// </summary>
        public void OnSpawned()
        {
            if (buffs == null)
            {
                buffs = new FastBucket<Buff>();
                _buffsIndex = new Dictionary<int, Buff>();
                onBuffChange = new ActionList<Buff, bool>();
            }
        }

        public void Init(IUnit iUnit)
        {
            _iUnit = iUnit;
        }

        public void OnDespawned()
        {
            RemoveAll();
            onBuffChange.Clear();
        }

        protected void OnBuffChange(Buff buff, bool add)
        {
            onBuffChange.Execute(buff, add);
        }

        /// <summary>
        /// Applies every buff param of the skill with the same level and the same userData
        /// instance.
        /// </summary>
        public void Add(IBuffParams iSkill, int level, BuffUserData userData = null)
        {
            var buffs = iSkill.buffParams;
            for (int i = 0; i < buffs.Count; i++)
            {
                Add(buffs[i], level, userData);
            }
        }

        public void Add(BuffParam param, int level, BuffUserData userData = null)
        {
            // Types at or below 无效buff are skipped, as are buffs that the unit's IsAntiBuff
            // rejects. If Init set no unit, the anti-buff check is not made.
            if (param.type <= BuffType.无效buff)
                return;

            if (_iUnit != null && _iUnit.IsAntiBuff(param.iBuff))
                return;

            // Max and Overlying take the same path here: the first application creates and indexes
            // a buff, and later ones call ResetMax on it. Independent always creates a new,
            // unindexed buff, so several buffs of one type can coexist.
            switch ((OverlayType)param.iBuff.buffOverlay)
            {
                case OverlayType.Max:
                    Buff buff;
                    if (!_buffsIndex.TryGetValue((int)param.type, out buff))
                    {
                        buff = Pools.pools.buffs.Spawn();
                        buff.Init(param, level, userData);
                        buff.fastId = this.buffs.Add(buff);
                        _buffsIndex[(int)buff.type] = buff;

                        OnBuffChange(buff, true);
                    }
                    else
                    {
                        buff.ResetMax(param, level, userData);
                        OnBuffChange(buff, true);
                    }
                    break;
                case OverlayType.Independent:
                    buff = Pools.pools.buffs.Spawn();
                    buff.Init(param, level, userData);
                    buff.fastId = this.buffs.Add(buff);

                    OnBuffChange(buff, true);
                    break;
                case OverlayType.Overlying:
                    if (!_buffsIndex.TryGetValue((int)param.type, out buff))
                    {
                        buff = Pools.pools.buffs.Spawn();
                        buff.Init(param, level, userData);
                        buff.fastId = this.buffs.Add(buff);
                        _buffsIndex[(int)buff.type] = buff;

                        OnBuffChange(buff, true);
                    }
                    else
                    {
                        buff.ResetMax(param, level, userData);
                        OnBuffChange(buff, true);
                    }
                    break;
            }
        }

        /// <summary>
        /// Frees the slot by fastId and drops the type index entry. It then notifies listeners
        /// while the buff is still intact, and only then despawns it, which also despawns its
        /// userData through the setter.
        /// </summary>
        protected void Remove(Buff buff)
        {
            buffs.RemoveAt(buff.fastId);
            _buffsIndex.Remove((int)buff.type);

            OnBuffChange(buff, false);

            Pools.pools.buffs.Despawn(buff);
            buff = null;
        }

        public void Remove(BuffType type)
        {
            // Scans every slot up to PeakCount and skips unallocated ones, so all buffs of the
            // type are removed, Independent ones included.
            for (int i = 0; i < buffs.PeakCount; i++)
            {
                if (buffs.arrayAllocation[i])
                {
                    var b = buffs[i];
                    if (b.type == type)
                    {
                        Remove(buffs[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first match in slot order, or null if none is found.
        /// </summary>
        public Buff GetBuff(BuffType type)
        {
            for (int i = 0; i < buffs.PeakCount; i++)
            {
                if (buffs.arrayAllocation[i])
                {
                    var b = buffs[i];
                    if (b.type == type)
                    {
                        return b;
                    }
                }
            }
            return null;
        }

        public void RemoveAll()
        {
            for (int i = 0; i < buffs.PeakCount; i++)
            {
                if (buffs.arrayAllocation[i])
                {
                    Remove(buffs[i]);
                }
            }
        }

        /// <summary>
        /// Called once per frame. Expired buffs are removed during the scan, which only clears
        /// their slot, so later slots are still visited.
        /// </summary>
        public void Simulate()
        {
            for (int i = 0; i < buffs.PeakCount; i++)
            {
                if (buffs.arrayAllocation[i])
                {
                    var buff = buffs[i];
                    var result = buff.Simulate();
                    if (result)
                    {
                        Remove(buff);
                    }
                }
            }
        }
    }
}
