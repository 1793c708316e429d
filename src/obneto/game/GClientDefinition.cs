/*
 * Client-side settings. They include integer intervals named *RequestBlank for chat, soul, mail,
 * tower status, heartbeat, global sync, roshan and divine requests, plus switches, counts and text
 * values. The constructor zeroes the numbers, sets both booleans to false and sets the three
 * strings to empty. GGlobalDefinition holds one as its clientDefinition.
 */
namespace obneto.game{
	public class GClientDefinition : AbstractDefinition{
		public  GClientDefinition(){
			enterMainSceneTroopIndex = 0;
			chatRequestBlank = 0;
			soulRequestBlank = 0;
			mailRequestBlank = 0;
			towerStatusRequestBlank = 0;
			heartbeatActionRequestBlank = 0;
			syncGlobalRequestBlank = 0;
			keyCodeSwitch = false;
			energyGiveNumber = 0;
			// raidersBase64 starts empty, and nothing in this class decodes or checks its
			// contents.
			raidersBase64 = string.Empty;
			speedUpCheckS = 0;
			speedUpReF = 0;
			roshanRequestBlank = 0;
			divineRequestBlank = 0;
			canMonthP = false;
			atkLogTime = 0;
			topActionInter = 0;
			soulManual = string.Empty;
			towerManual = string.Empty;
		}
		
		public int enterMainSceneTroopIndex{
			set;
			get;
		}
		
		public int chatRequestBlank{
			set;
			get;
		}
		
		public int soulRequestBlank{
			set;
			get;
		}
		
		public int mailRequestBlank{
			set;
			get;
		}
		
		public int towerStatusRequestBlank{
			set;
			get;
		}
		
		public int heartbeatActionRequestBlank{
			set;
			get;
		}
		
		public  int syncGlobalRequestBlank {
			get;
			set;
		}
		
		public bool keyCodeSwitch{
			set;
			get;
		}
		
		public int energyGiveNumber{
			set;
			get;
		}
		
		public string raidersBase64{
			set;
			get;
		}
		
		public int speedUpCheckS{
			set;
			get;
		}
		
		public int speedUpReF{
			set;
			get;
		}
		
		public int roshanRequestBlank{
			set;
			get;
		}
		
		public int divineRequestBlank{
			set;
			get;
		}
		
		public bool canMonthP{
			set;
			get;
		}
		
		public int atkLogTime{
			set;
			get;
		}
		
		public int topActionInter{
			set;
			get;
		}
		
		public string soulManual{
			set;
			get;
		}
		
		public string towerManual{
			set;
			get;
		}
	}
}
