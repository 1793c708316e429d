/*
 * Replaces the contents of the user's day7Gifts list with the gifts in the message, clearing the
 * old entries first, so the same list object is kept.
 */
using System.Collections.Generic;
using msgmodel;

namespace obneto.game.tcp.pro
{
    public class DSCUpdateDay7GiftsMessage : DSCListener<DSCUpdateDay7Gifts>
    {
        public override uint p_msgId
        {
            get
            {
                return 2746766741;//DSCUpdateDay7Gifts 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCUpdateDay7Gifts";
            }
        }

        public override void OnReceive(DSCUpdateDay7Gifts pro)
        {
            if (pro != null)
            {
                UserProfile user = UserManager.GetUserProfile();
                // The Count check only skips Clear on an empty list; the result is the same either
                // way.
                if (user.day7Gifts.Count > 0)
                {
                    user.day7Gifts.Clear();
                }
                user.day7Gifts.AddRange(pro.day7Gifts);
            }
         }
    }
}
