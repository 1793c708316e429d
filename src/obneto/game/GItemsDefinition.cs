/*
 * Four integer material type codes for goods, hero, no-need and chip. All are zero by default, so
 * they are equal until assigned.
 */
namespace obneto.game{
	public class GItemsDefinition : AbstractDefinition{
		public  GItemsDefinition(){
			materialTypeGoods = 0;
			materialTypeHero = 0;
			materialTypeNoNeed = 0;
			materialTypeChip = 0;
		}
		
		public int materialTypeGoods{
			set;
			get;
		}
		
		public int materialTypeHero{
			set;
			get;
		}
		
		public int materialTypeNoNeed{
			set;
			get;
		}
		
		public int materialTypeChip{
			set;
			get;
		}
	}
}
