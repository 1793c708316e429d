/*
 * Activity definition that adds one string, newServerPrizes, which is empty by default. The base
 * constructor runs first and resets the inherited fields.
 */
namespace obneto.game{
	public class GNewServerPrizeDefinition : GActivityDefinition{
		public  GNewServerPrizeDefinition(){
			newServerPrizes = string.Empty;
		}
		
		public string newServerPrizes{
			set;
			get;
		}
	}
}
