// The game server stand-in (not the game's server): mail. A player's mails are his profile's (a new account finds
// the mails of the mails file); reading, claiming and deleting change them there.
using System.Collections.Generic;
using msgmodel;

namespace GameServer
{
	public partial class Server
	{
		// Marks the unread ones read; the reply holds the mails it changed.
		[Answer]
		void ReadMail(Session session, CSReadMail read)
		{
			var result = new MailRsparray();
			lock (_profiles)
			{
				foreach (Mail mail in Mails(session.player, read.uids))
				{
					if (mail.stat != Mail.MailStat.Unread) continue;
					mail.stat = Mail.MailStat.Read;
					result.array.Add(Messages.Copy(mail));
				}
			}
			Send(session, new SCReadMail { code = ResponseCode.success, result = result });
		}

		// Claims the rewards of the mails that have some not yet claimed: the reply holds those mails, then the
		// rewards reach the profile and are shown (GiveRewards).
		[Answer]
		void MailReceiveReward(Session session, CSMailReceiveReward receive)
		{
			var result = new MailRsparray();
			var rewards = new List<Reward>();
			lock (_profiles)
			{
				foreach (Mail mail in Mails(session.player, receive.maiUids))
				{
					if (mail.rewards.Count == 0 || mail.stat == Mail.MailStat.ReceiveReward) continue;
					mail.stat = Mail.MailStat.ReceiveReward;
					rewards.AddRange(mail.rewards);
					result.array.Add(Messages.Copy(mail));
				}
			}
			Send(session, new SCMailReceiveReward { code = ResponseCode.success, result = result });
			GiveRewards(session, rewards);
		}

		[Answer]
		void MailDelet(Session session, CSMailDelet delet)
		{
			User user = ProfileOf(session.player);
			lock (_profiles) user?.mails.RemoveAll(mail => delet.maiUids.Contains(mail.uid));
			Send(session, new SCMailDelet { code = ResponseCode.success });
		}

		// The player's mails of those uids.
		List<Mail> Mails(ulong player, List<ulong> uids)
		{
			User user = ProfileOf(player);
			lock (_profiles) return user == null ? new List<Mail>() : user.mails.FindAll(mail => uids.Contains(mail.uid));
		}
	}
}
