/*
 * Empty base for the request types that HttpActionPro creates and serializes.
 */
using UnityEngine;

namespace obneto.game
{
	public class AbstractRequest : AsObject
	{
		public AbstractRequest()
		{
		}
	}
}
