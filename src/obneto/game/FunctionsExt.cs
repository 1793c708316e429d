/*
 * Returns a newly generated random GUID in its default string form.
 */
using System;

using UnityEngine;

namespace obneto.game
{
	public class FunctionsExt
	{
        internal static string UUid()
        {
            var str = Guid.NewGuid().ToString();
            return str;
        }
	}
}
