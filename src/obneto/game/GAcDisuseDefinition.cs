/*
 * Holds one list of strings, dieAcName, which starts empty rather than null.
 */
using System.Collections.Generic;

namespace obneto.game{
	public class GAcDisuseDefinition : AbstractDefinition{
		public  GAcDisuseDefinition(){
			dieAcName = new List<string>();
		}
		
		public List<string> dieAcName{
			set;
			get;
		}
	}
}
