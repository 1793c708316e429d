/*
 * Two formula settings, the integer clearCDBase and the float userLevelUpF, both zero by default.
 */
namespace obneto.game{
	public class GFormulaDefinition : AbstractDefinition{

		public  GFormulaDefinition(){
			clearCDBase = 0;
			userLevelUpF = 0f;


		}

		public int clearCDBase{
			set;
			get;
		}
		
		public float userLevelUpF{
			set;
			get;
		}
	}
}
