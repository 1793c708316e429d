/*
 * Equipment intensify settings: an open flag, diamond and coin costs, a start time, and five lists
 * of rates, experience, counts and gold. The constructor creates each list empty rather than null,
 * so indexing one before it is filled throws ArgumentOutOfRangeException.
 */
using System.Collections.Generic;

namespace obneto.game{
	public class GEquipIntensifyDefinition : AbstractDefinition{
		public  GEquipIntensifyDefinition(){
			isOpen = false;
			brokenStarsDiamond = 0;
			castingStarsRate = new List<float>();
			brilliantCastDiamondRate = 0f;
			upgradeStarsExp = new List<int>();
			upgradeStarsCoin = 0;
			equipBeSwallowedExp = new List<int>();
			starColorMaxCount = new List<int>();
			equipStartTime = 0;
			brilliantCastNeedGold = new List<int>();
		}
		
		public bool isOpen{
			set;
			get;
		}
		
		public int brokenStarsDiamond{
			set;
			get;
		}
		
		public List<float> castingStarsRate{
			set;
			get;
		}
		
		public float brilliantCastDiamondRate{
			set;
			get;
		}
		
		public List<int> upgradeStarsExp{
			set;
			get;
		}
		
		public int upgradeStarsCoin{
			set;
			get;
		}
		
		public List<int> equipBeSwallowedExp{
			set;
			get;
		}
		
		public List<int> starColorMaxCount{
			set;
			get;
		}
		
		public int equipStartTime{
			set;
			get;
		}
		
		public List<int> brilliantCastNeedGold{
			set;
			get;
		}
	}
}
