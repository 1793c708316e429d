/*
 * Holds the descriptive fields of an item definition, which AbstractPItem.getIItem fetches by
 * itemId. The constructor sets every string to empty and shortId to zero, so no field starts null.
 */
using UnityEngine;

namespace obneto.game
{
	public class AbstractIItem : AbstractModel
	{
		#region property

		public string id{
			get;set;
		}
		public int shortId{
			get;set;
		}
		public string groupId{
			get;set;
		}
		public string name{
			get;set;
		}
		public string description{
			get;set;
		}
		public string icon{
			get;set;
		}
		#endregion
		public AbstractIItem():base(){
			id = string.Empty;
			shortId = 0;
			groupId = string.Empty;
			name = string.Empty;
			description = string.Empty;
			icon = string.Empty;
		}
	}
}
