/*
 * Root settings object that gathers twenty definition objects, one under each property. The
 * constructor builds every child at once, so a fresh instance can be read along paths such as
 * chatDefinition.chatContentLengthMax and return the child's defaults, unless a setter has since
 * stored null. Every property has a public setter, so assigning a child replaces the whole object.
 * Code that kept a reference to the old child goes on reading the old values.
 */
namespace obneto.game{
	public class GGlobalDefinition : AbstractDefinition{

		public  GGlobalDefinition(){
			allianceDefinition = new GAllianceDefinition();
			buildingDefinition = new GBuildingDefinition();
			serverDefinition = new GServerDefinition();
			mailDefinition = new GMailDefinition();
			userProfileDefinition = new GUserProfileDefinition();
			publicDefinition = new GPublicDefinition();
			formulaDefinition = new GFormulaDefinition();
			chatDefinition = new GChatDefinition();
			prizeDefinition = new GPrizeDefinition();
			clientSyncDefinition = new GClientSyncDefinition();
			battleDefinition = new GBattleDefinition();
			clientDefinition = new GClientDefinition();
			acDisuseDefinition = new GAcDisuseDefinition();
			itemsDefinition = new GItemsDefinition();
			heroDefinition = new GHeroDefinition();
			equipDefinition = new GEquipDefinition();
			helpDefinition = new GHelpDefinition();
			equipIntensifyDefinition = new GEquipIntensifyDefinition();
			friendDefinition = new GFriendDefinition();
			// GNewServerPrizeDefinition derives from GActivityDefinition, so this child also
			// carries the activity fields, such as weekDays and the begin and end times.
			newServerPrizeDefinition = new GNewServerPrizeDefinition();
		}
		
		public GAllianceDefinition allianceDefinition{
			set;
			get;
		}
		
		public GBuildingDefinition buildingDefinition{
			set;
			get;
		}
		
		public GServerDefinition serverDefinition{
			set;
			get;
		}
		
		public GMailDefinition mailDefinition{
			set;
			get;
		}
		
		public GUserProfileDefinition userProfileDefinition{
			set;
			get;
		}
		
		public GPublicDefinition publicDefinition{
			set;
			get;
		}
		
		public GFormulaDefinition formulaDefinition{
			set;
			get;
		}
		
		public GChatDefinition chatDefinition{
			set;
			get;
		}
		
		public GPrizeDefinition prizeDefinition{
			set;
			get;
		}
		
		public GClientSyncDefinition clientSyncDefinition{
			set;
			get;
		}
		
		public GBattleDefinition battleDefinition{
			set;
			get;
		}
		
		public GClientDefinition clientDefinition{
			set;
			get;
		}
		
		public GAcDisuseDefinition acDisuseDefinition{
			set;
			get;
		}
		
		public GItemsDefinition itemsDefinition{
			set;
			get;
		}
		
		public GHeroDefinition heroDefinition{
			set;
			get;
		}
		
		public GEquipDefinition equipDefinition{
			set;
			get;
		}
		
		public GHelpDefinition helpDefinition{
			set;
			get;
		}
		
		public GEquipIntensifyDefinition equipIntensifyDefinition{
			set;
			get;
		}
		
		public GFriendDefinition friendDefinition{
			set;
			get;
		}
		
		public GNewServerPrizeDefinition newServerPrizeDefinition{
			set;
			get;
		}
	}
}
