/*
 * Battle rule settings: integer limits and counts, float factors and boolean switches. The
 * constructor resets every property to zero or false, so all switches are off and all limits are
 * zero until values are assigned. GGlobalDefinition creates one of these as its battleDefinition.
 */
namespace obneto.game{
	public class GBattleDefinition : AbstractDefinition{
		public  GBattleDefinition(){
			clickSpFree = false;
			soldierMax = 0;
			speedDecayF = 0;
			soldierDataF = 0;
			initSoldierType = 0;
			hunMax = 0;
			speedMax = 0;
			canPush = false;
			// dropByDeadR, speedDecayF and soldierDataF are floats; the two assigned the plain
			// literal 0 take it through an implicit int-to-float conversion.
			dropByDeadR = 0f;
			wudiTimeInBirth = 0;
			scoreAdd = 0;
			scoreSub = 0;
			battleTime = 0;
			noEnterTime = 0;
			deadClearScore = false;
			limitHeroType = false;
			canMoveAttack = false;
			hasCaptain = false;
		}
		
		public bool clickSpFree{
			set;
			get;
		}
		
		public int soldierMax{
			set;
			get;
		}
		
		public float speedDecayF{
			set;
			get;
		}
		
		public float soldierDataF{
			set;
			get;
		}
		
		public int initSoldierType{
			set;
			get;
		}
		
		public int hunMax{
			set;
			get;
		}
		
		public int speedMax{
			set;
			get;
		}
		
		public bool canPush{
			set;
			get;
		}
		
		public float dropByDeadR{
			set;
			get;
		}
		
		public int wudiTimeInBirth{
			set;
			get;
		}
		
		public int scoreAdd{
			set;
			get;
		}
		
		public int scoreSub{
			set;
			get;
		}
		
		public int battleTime{
			set;
			get;
		}
		
		public int noEnterTime{
			set;
			get;
		}
		
		public bool deadClearScore{
			set;
			get;
		}
		
		public bool limitHeroType{
			set;
			get;
		}
		
		public bool canMoveAttack{
			set;
			get;
		}
		
 		public bool hasCaptain{
			set;
			get;
		}
	}
}
