/*
 * Adds no properties to AbstractDefinition; its constructor is empty.
 */
namespace obneto.game{
	public class GBuildingDefinition : AbstractDefinition{
		public  GBuildingDefinition(){
		}
	}
}
