/*
 * Empty base type for definition objects; it adds nothing to AsObject.
 */
using UnityEngine;

namespace obneto.game
{
	public class AbstractDefinition : AsObject
	{
		public AbstractDefinition()
		{
		}
	}
}
