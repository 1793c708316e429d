/*
 * Writes error text to Unity's console as a warning through Debug.LogWarning.
 */
using UnityEngine;

namespace obneto.game
{
	public class Functions
	{
        internal static void PrintError(string str)
        {
            Debug.LogWarning(str);
        }
	}
}
