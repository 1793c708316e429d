/*
 * Static helpers that start named HttpActions with the caller's callback: one claims a mail prize
 * by mail uid, and two agree to or refuse a friend by uid. Each builds a plain HttpAction with its
 * own request object, so no MailAction instance is involved.
 */
using System;

namespace obneto.game{
	public class MailAction : HttpAction
	{
		public MailAction ()
		{
		}

		public static void MailPrizeAction(string mailUid,Action<HttpAction> callback){
			HttpAction action = new HttpAction();
			RMailPrize req = new RMailPrize();
			// The mail uid is sent in the request's pItemUid field.
			req.pItemUid = mailUid;
			action.name = "MailPrizeAction";
			action.param = req;
			action.callback = callback;
			action.Start();
		}	

		public static void FriendAgreeAction(string cacheS , Action<HttpAction> callback){
			HttpAction action = new HttpAction();

			RFriendAgree req = new RFriendAgree();
			req.friendUid = cacheS;
			action.name = "FriendAgreeAction";
			action.param = req;
			action.callback = callback;
			action.Start();
		}	

		public static void FriendRefuseAction(string cacheS , Action<HttpAction> callback){
			HttpAction action = new HttpAction();
			RFriendRefuse req = new RFriendRefuse();
			action.name = "FriendRefuseAction";
			req.friendUid = cacheS;
			action.param = req;
			action.callback = callback;
			action.Start();
		}	


    }


}
