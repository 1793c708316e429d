/*
 * Settings for one activity: a level limit, a name, an icon, an open flag, an index, a type, four
 * time strings, weekday flags and four long time values. The constructor sets every property to
 * zero, false, an empty string or an empty list. GNewServerPrizeDefinition derives from this class
 * and so inherits all of these defaults.
 */
using System.Collections.Generic;

namespace obneto.game{
	public class GActivityDefinition : AbstractDefinition{
		public  GActivityDefinition(){
			limitLevel = 0;
			name = string.Empty;
			icon = string.Empty;
			isOpen = false;
			index = 0;
			type = 0;
			beginTime = string.Empty;
			endTime = string.Empty;
			operatBegin = string.Empty;
			operatEnd = string.Empty;
			// weekDays starts with no entries, so reading it by index fails until values are
			// added.
			weekDays = new List<bool>();
			beginTimeMil = 0;
			endTimeMil = 0;
			nextBeginTime = 0;
			nextEndTime = 0;


		}
		
		public int limitLevel{
			set;
			get;
		}
		
		public string name{
			set;
			get;
		}
		
		public string icon{
			set;
			get;
		}
		
		public bool isOpen{
			set;
			get;
		}
		
		public int index{
			set;
			get;
		}
		
		public int type{
			set;
			get;
		}
		
		public string beginTime{
			set;
			get;
		}
		
		public string endTime{
			set;
			get;
		}
		
		public string operatBegin{
			set;
			get;
		}
		
		public string operatEnd{
			set;
			get;
		}
		
		public List<bool> weekDays{
			set;
			get;
		}
		
		public  long beginTimeMil {
			get;
			set;
		}
		
		public long endTimeMil{
			get;
			set;
		}
		
		public long nextBeginTime{
			get;
			set;
		}
		
		public long nextEndTime{
			get;
			set;
		}
	}
}
