/*
 * Alliance settings: an open flag and five integers. The constructor zeroes them all, so an
 * unfilled instance reads as closed, with every cost and limit at zero.
 */
namespace obneto.game{
	public class GAllianceDefinition : AbstractDefinition{
		public  GAllianceDefinition(){
			open = false;
			coinNeed = 0;
			pingMin = 0;
			zhangLao  = 0;
			fuTuanZhang = 0;
			tuanZhang = 0;


		}
		
		public bool open{
			set;
			get;
		}
		
		public int coinNeed{
			set;
			get;
		}
		
		public int pingMin{
			set;
			get;
		}
		
		public int zhangLao{
			set;
			get;
		}
		
		public int fuTuanZhang{
			set;
			get;
		}
		
		public int tuanZhang{
			set;
			get;
		}
	}
}
