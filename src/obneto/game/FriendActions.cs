/*
 * Static helpers that start named HttpActions for friend features with the caller's callback. One
 * is a push action with no request object; the other is a search that sends the name in an
 * RFriendSearch.
 */
using System;

namespace obneto.game{
	public class FriendActions : HttpAction
	{
        public FriendActions()
		{
		}

		public static void FriendPushAction(Action<HttpAction> actionCallback)
		{
			HttpAction action = new HttpAction();
			action.name = "FriendPushAction";
			action.callback = actionCallback;
			action.Start();
		}

        public static void FriendSearchAction(string name, Action<HttpAction> actioncallback)
        {
            HttpAction action = new HttpAction();
            action.name = "FriendSearchAction";

            RFriendSearch req = new RFriendSearch();
            req.name = name;
            action.param = req;

            action.callback = actioncallback;
            action.Start();
        }

	}
}
