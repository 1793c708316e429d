/*
 * Base for game models: it adds an owner-property name and an item proxy, and puts both names in
 * the inherited excludes list.
 */
using UnityEngine;

namespace obneto.game
{
	public class AbstractModel : AsObject
	{
		#region property
		public string ownerProperty{
			get;set;
		}
		protected object _itemProxy{
			get;set;
		}
		#endregion
		
		public AbstractModel():base(){
			excludes.Add("ownerProperty");
			excludes.Add("_itemProxy");
			
			ownerProperty = string.Empty;
		}
	}
}
