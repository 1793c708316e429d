/*
 * Holds items of type T keyed by uid, keeping a list in insertion order, a uid map and a count in
 * step through add and remove. Init records the item type, the owning profile and the property
 * name. The ItemCollectionOP methods take AbstractPItem and cast it to T, so callers holding only
 * the base type can use the collection; a wrong type throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace obneto.game
{
    public class PItemCollection<T> : AsObject, ItemCollectionOP where T : AbstractPItem
    {
        public List<T> source { get; set; }
        public Dictionary<string, T> itemMap { get; set; }

        public string itemType { get; set; }

        public AbstractUserProfile owner { get; set; }

        /// <summary>
        /// Mirrors source.Count, and only add and remove change it.
        /// </summary>
        public int lenght { get; set; }
        public string ownerProperty { get; set; }

        public PItemCollection()
        {

            source = new List<T>();
            itemMap = new Dictionary<string, T>();
            this.itemType = string.Empty;
            this.owner = null;
            this.lenght = 0;
            this.ownerProperty = string.Empty;

        }

        public AbstractPItem get(string uid)
        {
            if (this.itemMap.ContainsKey(uid))
            {
                return this.itemMap[uid];
            }
            else
            {
                return null;
            }
        }

        public AbstractPItem index(int index)
        {
            // An index at or past the end gives null; a negative index still throws
            // ArgumentOutOfRangeException from the list.
            if (index < source.Count)
            {
                return source[index];
            }
            return null;
        }


        public void add(T pItem)
        {
            if (pItem.uid != null && pItem.uid.Length > 0)
            {
                // itemMap.Add throws on a duplicate uid before the list and the count are touched,
                // so list, map and count stay in step.
                this.itemMap.Add(pItem.uid, pItem);
                this.source.Add(pItem);
                this.lenght++;
            }
            else
            {
                UnityEngine.Debug.Log("PItem uid empty. pItem = " + pItem + ", itemId = %s"
                        + pItem.itemId);
            }
        }

        public void remove(T pItem)
        {
            // Membership is checked in the list, then the map entry is removed by the item's uid.
            if (this.source.Contains(pItem))
            {
                this.source.Remove(pItem);
                this.itemMap.Remove(pItem.uid);
                this.lenght--;
            }
        }

        public void addOP(AbstractPItem pItem)
        {
            // The cast throws InvalidCastException when pItem is not a T.
            T frTemp = (T)pItem;
            this.add(frTemp);
        }

        public void Init(string itemType, AbstractUserProfile user, string name)
        {
            this.itemType = itemType;
            this.owner = user;
            this.ownerProperty = name;
        }

        public void Remove(AbstractPItem pItem)
        {
            T frTemp = (T)pItem;
            this.remove(frTemp);
        }

        public AbstractPItem Get(string uid)
        {
            return get(uid);
        }

        public bool ContainK(string uid)
        {
            // Checks only the uid map.
            return this.itemMap.ContainsKey(uid);
        }

    }

}
