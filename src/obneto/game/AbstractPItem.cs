/*
 * Item instance that points at its AbstractIItem definition by itemId. getIItem resolves that
 * definition, or logs and returns null when itemId is empty. pItemCollection starts null and level
 * starts at 0.
 */
using UnityEngine;

namespace obneto.game
{
	public class AbstractPItem : AbstractModel
	{
		#region property
		public string itemId{
			get;set;
		}
		public PItemCollection<AbstractPItem> pItemCollection{
			get;set;
		}
		public int level{
			get;set;
		}
		public AbstractIItem getIItem()
		{
			if( !string.IsNullOrEmpty(this.itemId) )
			{
				return IItemManager.getIItem(this.itemId);
			}
			UnityEngine.Debug.Log("itemId is empty. can't getIItem" );
			return null;
		}

		#endregion

		public AbstractPItem():base(){
			uid = string.Empty;
			itemId = string.Empty;
			
			pItemCollection = null;
		}
	}
}
