/*
 * Mail settings: the string canMailThings, content length bounds, type codes for system, player,
 * prize, apply and GM mail, a mail count limit, mailbox codes for inbox, outbox and GM box, and
 * five prize strings. The constructor sets each string to "", which equals the string.Empty used
 * by the other definition classes, and each integer to zero.
 */
namespace obneto.game{
	public class GMailDefinition : AbstractDefinition {
		public GMailDefinition() {
			canMailThings = "";
			contentLengthMin = 0;
			contentLengthMax = 0;
			mailTypeSystem = 0;
			mailTypePlayer = 0;
			mailTypePrize = 0;
			mailTypeApply = 0;
			mailTypeGm = 0;
			mailNumMax = 0;
			mailboxTypeInbox = 0;
			mailboxTypeOutbox = 0;
			mailboxTypeGMbox = 0;
			mailPrizeCoin = "";
			mailPrizeEnergy = "";
			mailPrizeGold = "";
			mailPrizeItem = "";
			// mailPrizeItemNumSplit is stored as a string next to the prize strings; nothing in
			// this class splits or parses any of them.
			mailPrizeItemNumSplit = "";
		}
		
		public string canMailThings {
			set;
			get;
		}
		
		public int contentLengthMin {
			set;
			get;
		}
		
		public int contentLengthMax {
			set;
			get;
		}
		
		public int mailTypeSystem {
			set;
			get;
		}
		
		public int mailTypePlayer {
			set;
			get;
		}
		
		public int mailTypePrize {
			set;
			get;
		}
		
		public int mailTypeApply {
			set;
			get;
		}
		
		public int mailTypeGm {
			set;
			get;
		}
		
		public int mailNumMax {
			set;
			get;
		}
		
		public int mailboxTypeInbox {
			set;
			get;
		}
		
		public int mailboxTypeOutbox {
			set;
			get;
		}
		
		public int mailboxTypeGMbox {
			set;
			get;
		}
		
		public string mailPrizeCoin {
			set;
			get;
		}
		
		public string mailPrizeEnergy {
			set;
			get;
		}
		
		public string mailPrizeGold {
			set;
			get;
		}
		
		public string mailPrizeItem {
			set;
			get;
		}
		
		public string mailPrizeItemNumSplit {
			set;
			get;
		}
	}
}
