/*
 * Pools result holders that coroutines fill in and callers then read. Acquire reuses a released
 * holder if one is available, and it tracks at most MAX_BUILDER_SIZE holders. Any holder beyond
 * that is created without tracking. GetValue reads the value, clears it and returns a tracked
 * holder to the pool, so it should be called once per Acquire.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace obneto.game
{
	public class OutValue
	{
		public object value { get; set; }

        private const int MAX_BUILDER_SIZE = 20;
        private static List<OutValue> unused;
        private static List<OutValue> inused;
        
        public static OutValue Acquire()
        {
            // The pool lists are created lazily on the first call to Acquire.
            if (inused == null)
            {
                unused = new List<OutValue>();
                inused = new List<OutValue>();
            }

            if (unused.Count > 0)
            {
                var index = unused.Count - 1;
                var builder = unused[index];
                unused.RemoveAt(index);
                
                inused.Add(builder);
                return builder;
            }

            if (inused.Count < MAX_BUILDER_SIZE)
            {
                var builder = new OutValue();
                inused.Add(builder);
                return builder;
            }

            // An untracked holder like this is ignored by Release, because Remove returns false
            // for it.
            return new OutValue();
        }

        private static void Release(OutValue outValue)
        {
            if (inused.Remove(outValue))
            {
                outValue.value = null;
                unused.Add(outValue);
            }
        }
        
        public static T GetValue<T>(OutValue outValue) where T : class
        {
            var o = outValue.value;
            Release(outValue);
            return o as T;
        }
	}
}
