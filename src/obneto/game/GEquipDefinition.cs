/*
 * Equipment settings: a sell rebate and strengthening ratios as floats, seven integer codes from
 * exclusiveEquip to gaiterEquip, and cost and count integers. It also holds the string expBaby and
 * a string-to-string map, equipColors. The constructor zeroes the numbers, empties the string and
 * creates the dictionary empty.
 */
using System.Collections.Generic;

namespace obneto.game{
	public class GEquipDefinition : AbstractDefinition{
		public  GEquipDefinition(){
			itemSellRebate = 0f;
			addAttrMultiplier = 0;
			addAttrMax = 0;
			// The seven slot codes all default to zero, so they compare equal until assigned.
			exclusiveEquip = 0;
			weaponEquip = 0;
			helmeEquip = 0;
			ringEquip = 0;
			handEquip = 0;
			cuirassEquip = 0;
			gaiterEquip = 0;
			cellColor = 0f;
			cellStar = 0f;
			cellLevel = 0f;
			forgeFreeTimes = 0;
			levelStrengRatio = 0f;
			starStrengRatio = 0f;
			colorStrengRatio = 0f;
			expCostCoin = 0;
			expBaby = string.Empty;
			// An empty dictionary makes the indexer throw KeyNotFoundException for any key until
			// it is filled; TryGetValue avoids that.
			equipColors = new Dictionary<string, string>();
		}
		
		public float itemSellRebate{
			set;
			get;
		}
		
		public int addAttrMultiplier{
			set;
			get;
		}
		
		public int addAttrMax{
			set;
			get;
		}
		
		public int exclusiveEquip{
			set;
			get;
		}
		
		public int weaponEquip{
			set;
			get;
		}
		
		public int helmeEquip{
			set;
			get;
		}
		
		public int ringEquip{
			set;
			get;
		}
		
		public int handEquip{
			set;
			get;
		}
		
		public int cuirassEquip{
			set;
			get;
		}
		
		public int gaiterEquip{
			set;
			get;
		}
		
		public float cellColor{
			set;
			get;
		}
		
		public float cellStar{
			set;
			get;
		}
		
		public float cellLevel{
			set;
			get;
		}
		
		public int forgeFreeTimes{
			set;
			get;
		}
		
		public float levelStrengRatio{
			set;
			get;
		}
		
		public float starStrengRatio{
			set;
			get;
		}
		
		public  float colorStrengRatio {
			get;
			set;
		}
		
		public int expCostCoin{
			set;
			get;
		}
		
		public string expBaby{
			set;
			get;
		}
		
		public Dictionary<string, string> equipColors{	
			set;
			get;
		}
	}
}
