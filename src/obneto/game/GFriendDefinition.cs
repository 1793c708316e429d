/*
 * Friend settings: limits and counts as integers, the float friendWinDecline, the strings
 * friendBattleWin and friendBattleFail, and the four codes FRIEND_STILL, FRIEND_ADD, FRIEND_UPDATE
 * and FRIEND_REMOVE. Everything starts at zero or empty. The four codes are therefore equal until
 * assigned and cannot tell cases apart before data is loaded.
 */
namespace obneto.game{
	public class GFriendDefinition : AbstractDefinition{
		public  GFriendDefinition(){
			friendRmMax = 0;
			friendHelpMax = 0;
			friendEveryHelp = 0;
			friendWinDecline = 0f;
			friendBattleLevel = 0;
			friendBattleWordMax = 0;
			friendBattleWin = string.Empty;
			friendBattleFail = string.Empty;
			FRIEND_STILL = 0;
			FRIEND_ADD = 0;
			FRIEND_UPDATE = 0;
			FRIEND_REMOVE = 0;
		}

		public int friendRmMax{
			set;
			get;
		}
		
		public int friendHelpMax{
			set;
			get;
		}
		
		public int friendEveryHelp{
			set;
			get;
		}
		
		public float friendWinDecline{
			set;
			get;
		}
		
		public int friendBattleLevel{
			set;
			get;
		}
		
		public int friendBattleWordMax{
			set;
			get;
		}
		
		public string friendBattleWin{
			set;
			get;
		}
		
		public string friendBattleFail{
			set;
			get;
		}
		
		public int FRIEND_STILL{
			set;
			get;
		}
		
		public int FRIEND_ADD{
			set;
			get;
		}
		
		public int FRIEND_UPDATE{
			set;
			get;
		}
		
		public int FRIEND_REMOVE{
			set;
			get;
		}
	}
}
