/*
 * Wraps an item given either as an AbstractPItem or as an AbstractIItem and exposes its name,
 * description, icon, level and ids. Definition data comes from the PItem's own getIItem when that
 * returns one, falling back to the stored AbstractIItem. Level and uid need a PItem.
 */
using obneto.game.oldmodel;
using UnityEngine;

namespace obneto.game
{
    public class ItemProxy : AbstractModel
    {
        private AbstractPItem pItem;
        /// <summary>
        /// Read only by getIItem, and only after the PItem's own definition has been tried.
        /// </summary>
        private AbstractIItem _dont_call_iItem;

        /// <summary>
        /// Other types and null are only logged and both fields stay null, so the name, id, level
        /// and other value getters then throw NullReferenceException.
        /// </summary>
        public ItemProxy(object iItemOrPItem)
        {
            if (iItemOrPItem is AbstractPItem)
            {
                this.pItem = iItemOrPItem as AbstractPItem;
            }
            else if (iItemOrPItem is AbstractIItem)
            {
                this._dont_call_iItem = iItemOrPItem as AbstractIItem;
            }
            else if (iItemOrPItem != null)
            {
                UnityEngine.Debug.Log(" item is not AbstractPItem or AbstracIItem cls = "
                        + iItemOrPItem.GetType().Name);
            }
            else
            {
                UnityEngine.Debug.Log("iItemOrPItem is null");
            }
        }

        public AbstractPItem getPItem()
        {
            return pItem;
        }

        public AbstractIItem getIItem()
        {
            if (pItem != null)
            {
                AbstractIItem iItem = pItem.getIItem();
                if (iItem != null)
                {
                    return iItem;
                }
            }
            return this._dont_call_iItem;
        }

        public string getName()
        {
            string name = string.Empty;
            AbstractIItem iItem = getIItem();
            // Returns an empty string for a null or empty name; the proxy must resolve to an item,
            // or this throws.
            if (iItem.name != null && iItem.name.Length > 0)
            {
                name = iItem.name;
            }
            return name;
        }

        public string getDescription()
        {
            string desc = string.Empty;
            AbstractIItem iItem = getIItem();
            if (iItem.description != null && iItem.description.Length > 0)
            {
                desc = iItem.description;
            }
            return desc;
        }

        public int getLevel()
        {
            // Needs a proxy built from an AbstractPItem; one built from an AbstractIItem has no
            // pItem.
            return getPItem().level;
        }

        public string getUid()
        {
            return getPItem().uid;
        }

        public string getId()
        {
            return getIItem().id;
        }

        public string getIcon()
        {
            return getIItem().icon;
        }

    }
}
