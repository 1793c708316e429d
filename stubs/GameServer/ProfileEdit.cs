// The game server stand-in (not the game's server): what a player edits of his profile (CSEditInfo) is kept for the
// run. The signature comes alone (UISelfInfo); sex, avatar and country come together (UISelfInfoEdit).
using msgmodel;

namespace GameServer
{
	public partial class Server
	{
		[Answer]
		void EditInfo(Session session, CSEditInfo edit)
		{
			User user = ProfileOf(session.player);
			if (user != null && edit.info != null)
			{
				lock (_profiles)
				{
					if (edit.info.description != null) user.description = edit.info.description;
					if (edit.info.header != null)
					{
						user.header = edit.info.header;
						user.sex = edit.info.sex;
						user.country = edit.info.country;
					}
				}
			}
			Send(session, new SCEditInfo { code = user == null || edit.info == null ? ResponseCode.fail : ResponseCode.success });
		}
	}
}
