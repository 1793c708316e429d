/*
 * Prize and sign settings: a newServergifts list, five prize strings, two sign type codes and
 * signFillNeedGold. The constructor creates the list empty, sets each string to "" and each
 * integer to zero. signTypeNormal and signTypeFill therefore compare equal until assigned.
 */
using System.Collections.Generic;

namespace obneto.game{
	public class GPrizeDefinition : AbstractDefinition {
		public GPrizeDefinition() {
			newServergifts = new List<string>();
			signNowPrizes = "";
			signNextPrizes = "";
			signNotice = "";
			superBigGifts = "";
			fristChargeGift = "";
			signTypeNormal = 0;
			signTypeFill = 0;
			signFillNeedGold = 0;
		}

		public List<string> newServergifts {
			set;
			get;
		}
		
		public string signNowPrizes {
			set;
			get;
		}
		
		public string signNextPrizes {
			set;
			get;
		}
		
		public string signNotice {
			set;
			get;
		}
		
		public string superBigGifts {
			set;
			get;
		}
		
		public string fristChargeGift {
			set;
			get;
		}
		
		public int signTypeNormal {
			set;
			get;
		}
		
		public int signTypeFill {
			set;
			get;
		}
		
		public int signFillNeedGold {
			set;
			get;
		}
	}
}
