// The game server stand-in (not the game's server): the settings a player keeps in his profile, and gift codes.
using msgmodel;

namespace GameServer
{
	public partial class Server
	{
		[Answer]
		void PlayerSetFixedRocker(Session session, CSPlayerSetFixedRocker request)
		{
			User user = ProfileOf(request.player_guid);
			if (user != null) user.bFixedRocker = request.bFixedRocker;
			Send(session, new SCPlayerSetFixedRocker { code = user != null ? ResponseCode.success : ResponseCode.account_err });
		}

		// The language of the profile (a new login gets its texts in it).
		[Answer]
		void UpdateLanguage(Session session, CSUpdateLanguage request)
		{
			User user = ProfileOf(request.player_guid);
			if (user != null) user.lang = request.lang;
			Send(session, new SCUpdateLanguage { code = user != null ? ResponseCode.success : ResponseCode.account_err });
		}

		// The stand-in has no gift codes: every code is a wrong one.
		[Answer]
		void PlayerExchangeGift(Session session, CSPlayerExchangeGift request)
		{
			Send(session, new SCPlayerExchangeGift { code = ResponseCode.gift_code_err });
		}
	}
}
