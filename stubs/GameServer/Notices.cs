// The game server stand-in (not the game's server): the notices in the game, from the notices file.
using System;
using System.Collections.Generic;
using msgmodel;
using ProtoBuf;

namespace GameServer
{
	public partial class Server
	{
		List<Notice> _gameNotices;

		// At login: the marquee notices (RunNotice) of the notices file, and the panel ones (PanelNotice) newer than the
		// player's recvBulletinTime, in a DSCPushNotice.
		List<IProtoObject> Notices(User user)
		{
			List<Notice> notices = _gameNotices = _gameNotices ?? Messages.Load<List<Notice>>(_options.NoticesFile);
			var push = new DSCPushNotice();
			push.notices.AddRange(notices.FindAll(n => n.type == Notice.NoticeType.RunNotice
				|| n.type == Notice.NoticeType.PanelNotice && n.startTime > user.recvBulletinTime));
			return push.notices.Count == 0 ? new List<IProtoObject>() : new List<IProtoObject> { push };
		}

		// A panel notice read: the player's recvBulletinTime, so it does not come again.
		[Answer]
		void UpdateRecvBulletinTime(Session session, CSUpdateRecvBulletinTime request)
		{
			User user = ProfileOf(request.player_guid);
			if (user != null) user.recvBulletinTime = Math.Max(user.recvBulletinTime, request.recv_bulletin_time);
		}
	}
}
