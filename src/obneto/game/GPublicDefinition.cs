using System.Collections.Generic;

namespace obneto.game{
	/// <summary>
	/// Public settings. The constructor sets every string to empty, both lists to empty, every
	/// number to zero, and every flag to false, including canPay, canLogin and canRegister. Any of
	/// these values can be replaced through its setter.
	/// </summary>
	public class GPublicDefinition : AbstractDefinition{
		public  GPublicDefinition(){
			canPay = false;
			IOSPaiedURL = string.Empty;
			isLDLog = false;
			moneyType = string.Empty;
			registerDefaultCamp = 0;
			sign = false;
			isSess = false;
			isnew = false;
			push = false;
			weiHuMsg = string.Empty;
			// serverStatus is a plain int, and this class defines no named codes for it.
			serverStatus = 0;
			canLogin = false;
			canRegister = false;
			paySignKey = string.Empty;
			myCardOpenLevel = 0;
			synGoldData = false;
			printRealTimeLog = false;
			// energyReMinute, energyReNum and engryPrestoreMax are separate ints. This class does
			// not tie them together or check one against another.
			energyReMinute = 0;
			energyReNum = 0;
			engryPrestoreMax = 0;
			moraleMax = 0;
			giveAllThings = false;
			writeActionExecute = 0;
			// noWriteAction and includUsers are lists, so List.Contains checks them one entry at a
			// time using ordinal, case-sensitive string equality. Duplicates are kept.
			noWriteAction = new List<string>();
			includUsers = new List<string>();
			// t6VarsLevelIndex and t6VarsTroopIndex start at zero, which is a valid first index,
			// so an unassigned value is not distinguishable from a real one.
			t6VarsLevelIndex = 0;
			t6VarsTroopIndex = 0;
			isGZIP = false;
			// actionCacheTime is a long, unlike most numeric settings here; the int literal 0 is
			// widened on assignment.
			actionCacheTime = 0;
			// rankingInt is stored as a string and starts empty, not as a number.
			rankingInt = string.Empty;
			gameId = string.Empty;
			isYaCe = false;
			ldIOSVerify = string.Empty;
			TDappId = string.Empty;
			// ldGameId is an int while gameId is a string. The two are kept separately, one
			// starting at zero and the other empty.
			ldGameId = 0;
			isOnlineLog = false;
			debugAction = string.Empty;
		}

		/// <summary>
		/// Gets or sets the can pay.    open / closed
		/// </summary>
		/// <value>The can pay. 是否能够支付</value>
		public bool canPay {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the IOSP aied URL.
		/// </summary>
		/// <value>The IOSP aied UR.</value>
		public string IOSPaiedURL {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is LD log.
		/// </summary>
		/// <value><c>true</c> if this instance is LD log; otherwise, <c>false</c>.</value>
		public  bool isLDLog {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the type of the money.
		/// </summary>
		/// <value>The type of the money.</value>
		public string moneyType {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the register default camp. 
		/// 当玩家没有指定阵营 ，而继续登录， 表示默认注册阵营
		/// </summary>
		/// <value>The register default camp.</value>
		public int registerDefaultCamp {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="obneto.game.GPublicDefinition"/> sign.
		/// </summary>
		/// <value><c>true</c> if sign; otherwise, <c>false</c>.</value>
		public bool sign {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is sess.
		/// </summary>
		/// <value><c>true</c> if this instance is sess; otherwise, <c>false</c>.</value>
		public bool isSess {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is new.
		/// </summary>
		/// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
		public bool isnew {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="obneto.game.GPublicDefinition"/> push.
		/// </summary>
		/// <value><c>true</c> if push; otherwise, <c>false</c>.</value>
		public bool push {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the wei hu message.
		/// </summary>
		/// <value>The wei hu message.</value>
		public string weiHuMsg {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the server status.
		/// </summary>
		/// <value>The state of the server.</value>
		public int serverStatus {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is can login.
		/// </summary>
		/// <value><c>true</c> if this instance is can login; otherwise, <c>false</c>.</value>
		public bool canLogin {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is can register.
		/// </summary>
		/// <value><c>true</c> if this instance is can register; otherwise, <c>false</c>.</value>
		public bool canRegister {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the pay sign key.
		/// </summary>
		/// <value>The pay sign key.</value>
		public string paySignKey {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the my card open level.
		/// </summary>
		/// <value>The open level.</value>
		public int myCardOpenLevel {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is synchronise gold data.
		/// </summary>
		/// <value><c>true</c> if this instance is synchronise gold data; otherwise, <c>false</c>.</value>
		public bool synGoldData {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is print real time log.
		/// </summary>
		/// <value><c>true</c> if this instance is print real time log; otherwise, <c>false</c>.</value>
		public bool printRealTimeLog {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the engry restore minute.
		/// </summary>
		/// <value>The engry restore minute.</value>
		public  int energyReMinute {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the engry restore number.
		/// </summary>
		/// <value>The engry restore number.</value>
		public int energyReNum {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the maximum engry prestore.
		/// </summary>
		/// <value>The maximum engry prestore.</value>
		public int engryPrestoreMax {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the morale maximum.
		/// </summary>
		/// <value>The morale maximum.</value>
		public int moraleMax {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is give all things.
		/// </summary>
		/// <value><c>true</c> if this instance is give all things; otherwise, <c>false</c>.</value>
		public bool giveAllThings {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the write action execute.
		/// </summary>
		/// <value>The write action execute.</value>
		public int writeActionExecute {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the no write action.
		/// </summary>
		/// <value>The no write action.</value>
		public List<string> noWriteAction {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the include users.
		/// </summary>
		/// <value>The include users.</value>
		public List<string> includUsers {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the T6 variable level index.
		/// </summary>
		/// <value>The T6 variable level index.</value>
		public int t6VarsLevelIndex {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the T6 variable troop index.
		/// </summary>
		/// <value>The T6 variable troop index.</value>
		public int t6VarsTroopIndex {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is GZIP.
		/// </summary>
		/// <value><c>true</c> if this instance is GZIP; otherwise, <c>false</c>.</value>
		public bool isGZIP {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the action cache time.
		/// </summary>
		/// <value>The action cache time.</value>
		public long actionCacheTime {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the ranking int.
		/// </summary>
		/// <value>The ranking int.</value>
		public string rankingInt {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the game identifier.
		/// </summary>
		/// <value>The game identifier.</value>
		public  string gameId {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is ya ce.
		/// </summary>
		/// <value><c>true</c> if this instance is ya ce; otherwise, <c>false</c>.</value>
		public bool isYaCe {
			set;
			get;
		}

		/// <summary>
		/// Gets or sets the LD IOS verify.
		/// </summary>
		/// <value>The LD IOS verify.</value>
		public string ldIOSVerify {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the T Dapp identifier.
		/// </summary>
		/// <value>The T Dapp identifier.</value>
		public string TDappId {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the LD game identifier.
		/// </summary>
		/// <value>The LD game identifier.</value>
		public int ldGameId {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is online log.
		/// </summary>
		/// <value><c>true</c> if this instance is online log; otherwise, <c>false</c>.</value>
		public bool isOnlineLog {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the debug action.
		/// </summary>
		/// <value>The debug action.</value>
		public string debugAction {
			get;
			set;
		}
	
	}	
}
