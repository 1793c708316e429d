/*
 * Chat settings held as integers plus one string: content length bounds, scope codes for world,
 * camp, alliance, system and user, system message type codes, and count, time and level limits.
 * The constructor starts each one at zero or an empty string.
 */
namespace obneto.game{
	public class GChatDefinition : AbstractDefinition{
		public  GChatDefinition(){
			chatBlankMax = 0;
			chatContentLengthMax = 0;
			chatContentLengthMin = 0;
			chatScopeTypeWorld = 0;
			chatScopeTypeCamp = 0;
			chatScopeTypeAlliance = 0;
			chatScopeTypeSystem = 0;
			chatScopeTypeUser = 0;
			sysTypeNor = 0;
			sysTypeCampGuards = 0;
			sysTypeCampScourge = 0;
			sysTypeCampNeutral = 0;
			dynamicButton = string.Empty;
			chatNumberMax = 0;
			chatLimitTimeMax = 0;
			privateChatCount = 0;
			privateChatTime = 0;
			chatLevelLimit = 0;
		}
		
		public int chatBlankMax{
			set;
			get;
		}
		
		public int chatContentLengthMax{
			set;
			get;
		}
		
		public int chatContentLengthMin{
			set;
			get;
		}
		
		/// <summary>
		/// The five scope codes all default to zero, so they are equal to one another until real
		/// values are assigned. Comparing a scope against them before then matches every one.
		/// </summary>
		public int chatScopeTypeWorld{
			set;
			get;
		}
		
		public int chatScopeTypeCamp{
			set;
			get;
		}
		
		public  int chatScopeTypeAlliance {
			get;
			set;
		}
		
		public int chatScopeTypeSystem{
			set;
			get;
		}
		
		public int chatScopeTypeUser{
			set;
			get;
		}
		
		public int sysTypeNor{
			set;
			get;
		}
		
		public int sysTypeCampGuards{
			set;
			get;
		}
		
		public int sysTypeCampScourge{
			set;
			get;
		}
		
		public int sysTypeCampNeutral{
			set;
			get;
		}
		
		public string dynamicButton{
			set;
			get;
		}
		
		public int chatNumberMax{
			set;
			get;
		}
		
		public int chatLimitTimeMax{
			set;
			get;
		}
		
		public int privateChatCount{
			set;
			get;
		}
		
		public int privateChatTime{
			set;
			get;
		}
		
		public int chatLevelLimit{
			set;
			get;
		}
	}
}
