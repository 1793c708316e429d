/*
 * Keeps a profile's item collections in a dictionary keyed by property name, and routes items into
 * them by each item's ownerProperty. addCollection registers a collection and initialises it with
 * its item type, this profile and its name. Items enter through addPItem, or through
 * addPItemFromData, which builds a typed item from a data dictionary. updatePItemFromData
 * refreshes an item in place, and removePItem takes it out. Inside a collection an item is
 * identified by its uid, which must be non-empty.
 */
using UnityEngine;
using System.Collections.Generic;

namespace obneto.game
{
	public class AbstractUserProfile : AsObject
	{
		private const string PXX_NameSpace = "obneto.game.";

		/// <summary>
		/// _createCollection is virtual and runs from the base constructor, so an override executes
		/// before the derived constructor body and cannot rely on fields that body sets.
		/// </summary>
		public AbstractUserProfile () : base ()
		{
			this._createCollection() ;
		}

		public Dictionary<string, ItemCollectionOP> itemCollections {
			get;
			set;
		}

		public virtual void _createCollection() {
			this.itemCollections = new Dictionary<string, ItemCollectionOP> ();
		}

		/// <summary>
		/// A null obj returns before anything is registered. When name is already registered, obj
		/// is ignored and the existing collection is initialised again instead.
		/// </summary>
		public void addCollection(string name, string itemType, ItemCollectionOP obj) {
			ItemCollectionOP itemCo = null;
			if (obj == null) {
				return;
			}
			if (!this.itemCollections.ContainsKey(name)) {
				itemCo = obj;
				this.itemCollections.Add(name, itemCo);
			}
			itemCo = this.itemCollections[name];
			itemCo.Init(itemType, this, name);
			excludes.Add(name);
		}
		
		/// <summary>
		/// The Dictionary indexer throws KeyNotFoundException if ownerProperty names no registered
		/// collection, so it must match a name given to addCollection. Returns null for an empty
		/// uid or for a uid already in the collection; otherwise returns the added item.
		/// </summary>
		public AbstractPItem addPItem(AbstractPItem pItem)
		{
			string collName = pItem.ownerProperty;
			ItemCollectionOP coll = this.itemCollections[collName];
			if(coll != null)
			{
				string uid = pItem.uid;
				if(uid == null || uid.Length == 0)
				{
					return null;
				}
				if( coll.ContainK(uid))
				{
					return null;
				}
				coll.addOP(pItem);
				return pItem;
			}
			return null;
		}

		/// <summary>
		/// Mirrors addPItem: the same registered-name requirement applies, and it returns null
		/// unless the uid is non-empty and already present.
		/// </summary>
		public AbstractPItem removePItem(AbstractPItem pItem)
		{
			string collName = pItem.ownerProperty;		
			ItemCollectionOP coll = this.itemCollections[collName];
			if(coll != null)
			{
				string uid = pItem.uid;
				if(uid == null || uid.Length == 0)
				{
					return null;
				}
				if( !coll.ContainK(uid))
				{
					return null;
				}
				coll.Remove(pItem);
				return pItem;
			}
			return null;
		}
		
		public AbstractPItem addPItemFromData(object data)
		{
			Dictionary<string, object> jdata = data as Dictionary<string, object>;
			// className is relative to the namespace prefix: a value of Foo resolves the type
			// obneto.game.Foo, which must derive from AbstractPItem for the cast to succeed.
			string className = PXX_NameSpace + jdata["className"].ToString();
			System.Type type = ReflectUtil.GetType(className);
			AbstractPItem pitem = (AbstractPItem) System.Activator.CreateInstance(type) ;
			pitem.parseAsObject(data);
			return this.addPItem(pitem);
		}

		/// <summary>
		/// Needs ownerProperty and uid in the data. The existing item is parsed again in place and
		/// returned, so references held elsewhere see the new values. An unknown uid yields null.
		/// </summary>
		public AbstractPItem updatePItemFromData(object data)
		{
			Dictionary<string, object> jdata = data as Dictionary<string, object>;
			
			string ownerProperty = jdata["ownerProperty"].ToString();

			ItemCollectionOP coll = this.itemCollections[ownerProperty];
			if (coll == null)
			{
				return null;
			}
			
			string uid = jdata["uid"].ToString();
			if(uid == null || uid.Length <= 0)
			{
				return null;
			}
			AbstractPItem pitem = coll.Get(uid);
			if (pitem == null)
			{
				return null;
			}
			pitem.parseAsObject(data);
			return pitem;
		}

		public AbstractPItem removePItemFromData(object data)
		{
			AbstractPItem dataObj = data as AbstractPItem;
			return this.removePItem(dataObj);
		}
	}
}
