/*
 * Hero settings: call costs and rates, level-up variable lists, hero count limits and their gold
 * costs, skill and fetter costs, a group of tanfang times, costs and carry caps, visit info
 * counts, and string lists. The constructor sets numbers to zero, booleans to false and strings to
 * empty. It creates all six lists empty rather than null.
 */
using System.Collections.Generic;

namespace obneto.game{
	public class GHeroDefinition : AbstractDefinition{
		public  GHeroDefinition(){
			fullFormation = false;
			firstCallFreeHero = string.Empty;
			purpleHeroCallTimes = 0;
			heroCallNeedGold = 0;
			heroCallMoreNeedGold = 0;
			// heroLevelUpVars1 and heroLevelUpVars2 are separate lists, and no length link is
			// enforced here. Code that pairs them by index has to check both counts.
			heroLevelUpVars1 = new List<int>();
			heroLevelUpVars2 = new List<int>();
			buyHeroCountMaxUpTimesMax = 0;
			heroCountMaxUpNeedGold = 0;
			heroCountAddNum = 0;
			addheroCountMaxUpTimes = 0;
			addheroCountMaxUpEveryNum = 0;
			// heroCallRate and heroCallMoreRate are plain float lists. Nothing here checks their
			// range or that they add up to any total.
			heroCallRate = new List<float>();
			heroCallMoreRate = new List<float>();
			// rate is a single float, kept apart from the two rate lists above.
			rate = 0f;
			backstageHeros = string.Empty;
			openCallHero = false;
			orangeSkillUpGold = 0;
			fetterUpGold = 0;
			heroDedicateAndGainNeedGold = 0;
			freeCallHeroTime = 0;
			// The tanfang group holds a count and a gold cost, then six time settings for heroes
			// and equipment, three caps on carried gold, coin and other currency, a back item
			// string with its count, and tanfangNowGetNum.
			tanfangNum = 0;
			tanfangNeedAddGold = 0;
			tanfangHeroIniTime = 0;
			tanfangHeroAddTime = 0;
			tanfangEquipIniTime = 0;
			tanfangEquipLevelUpTime = 0;
			tanfangEquipStarUpTime = 0;
			tanfangEquipColorUpTime = 0;
			tanfangMaxBringGold = 0;
			tanfangMaxBringCoin = 0;
			tanfangMaxBringOtherCurrency = 0;
			tanfangBackItem = string.Empty;
			tanfangBackItemNum = 0;
			tanfangNowGetNum = 0;
			heroFormationLimit = 0;
			heroLevelId = string.Empty;
			// The visit info date and the three visit counts all start at zero.
			visitInfoRemDate = 0;
			allVisitInfoNum = 0;
			oneVisitInfoNum = 0;
			collectVisitInfoNum = 0;
			// callHero and heroIds are lists of strings, while heroLevelId, firstCallFreeHero and
			// backstageHeros are single strings.
			callHero = new List<string>();
			heroIds = new List<string>();
		}
		
		public bool fullFormation{
			set;
			get;
		}
		
		public string firstCallFreeHero{
			set;
			get;
		}
		
		public int purpleHeroCallTimes{
			set;
			get;
		}
		
		public int heroCallNeedGold{
			set;
			get;
		}
		
		public int heroCallMoreNeedGold{
			set;
			get;
		}

		public List<int> heroLevelUpVars1{
			set;
			get;
		}
		
		public List<int> heroLevelUpVars2{
			set;
			get;
		}
		
		/// <summary>
		/// buyHeroCountMaxUpTimesMax, addheroCountMaxUpTimes and addheroCountMaxUpEveryNum are
		/// independent values; this class ties none of them to another.
		/// </summary>
		public int buyHeroCountMaxUpTimesMax{
			set;
			get;
		}
		
		public int heroCountMaxUpNeedGold{
			set;
			get;
		}
		
		public int heroCountAddNum{
			set;
			get;
		}	
		
		public int addheroCountMaxUpTimes{
			set;
			get;
		}
		
		public int addheroCountMaxUpEveryNum{
			set;
			get;
		}
		
		public List<float> heroCallRate{
			set;
			get;
		}
		
		public List<float> heroCallMoreRate{
			set;
			get;
		}
		
		public float rate{
			set;
			get;
		}
		
		public string backstageHeros{
			set;
			get;
		}
		
		public bool openCallHero{
			set;
			get;
		}
		
		public int orangeSkillUpGold{
			set;
			get;
		}
		
		public int fetterUpGold{
			set;
			get;
		}
		
		public int heroDedicateAndGainNeedGold{
			set;
			get;
		}
		
		public int freeCallHeroTime{
			set;
			get;
		}
		
		public int tanfangNum{
			set;
			get;
		}
		
		public int tanfangNeedAddGold{
			set;
			get;
		}
		
		public int tanfangHeroIniTime {
			get;
			set;
		}
		
		public int tanfangHeroAddTime{
			set;
			get;
		}
		
		public int tanfangEquipIniTime{
			set;
			get;
		}
		
		public int tanfangEquipLevelUpTime{
			set;
			get;
		}
		
		public int tanfangEquipStarUpTime{
			set;
			get;
		}
		
		public int tanfangEquipColorUpTime{
			set;
			get;
		}
		
		public int tanfangMaxBringGold{
			set;
			get;
		}
		
		public int tanfangMaxBringCoin{
			set;
			get;
		}
		
		public int tanfangMaxBringOtherCurrency{
			set;
			get;
		}
		
		public string tanfangBackItem{
			set;
			get;
		}
		
		public int tanfangBackItemNum{
			set;
			get;
		}
		
		public int tanfangNowGetNum{
			set;
			get;
		}
		
		public int heroFormationLimit{
			set;
			get;
		}
		
		public string heroLevelId{
			set;
			get;
		}
		
		public int visitInfoRemDate{
			set;
			get;
		}
		
		public int allVisitInfoNum{
			set;
			get;
		}
		
		public int oneVisitInfoNum{
			set;
			get;
		}
		
		public int collectVisitInfoNum{
			set;
			get;
		}
		
		public List<string> callHero{
			set;
			get;
		}
		
		public  List<string> heroIds {
			get;
			set;
		}
	}
}
