// 服务器下发的客户端参数（DSCGClientParameter.client，字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	/// <summary>
	/// All server-supplied settings come in one message: tags 1 to 27 are plain fields and tags 28
	/// to 31 are optional.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"GClientParameter")]
	public class GClientParameter : Extensible
	{
		/// <summary>
		/// Plain int, bool and long fields read 0 or false when the server leaves them out, with no
		/// way to tell that from an explicit zero.
		/// </summary>
		[ProtoMember(1, Name=@"chatAllCost")] public int chatAllCost { get; set; }
		[ProtoMember(2, Name=@"chatWorldLadder")] public int chatWorldLadder { get; set; }
		[ProtoMember(3, Name=@"createLegionCost")] public int createLegionCost { get; set; }
		[ProtoMember(4, Name=@"legionMemMaxNum")] public int legionMemMaxNum { get; set; }
		[ProtoMember(5, Name=@"teamBattleLadderLimit")] public int teamBattleLadderLimit { get; set; }
		[ProtoMember(6, Name=@"survivalBattleLadderLimit")] public int survivalBattleLadderLimit { get; set; }
		/// <summary>
		/// isSurvivalOpen and isSurvivalRedPacketOpen are plain bools, so an absent flag reads as
		/// false.
		/// </summary>
		[ProtoMember(7, Name=@"isSurvivalOpen")] public bool isSurvivalOpen { get; set; }
		[ProtoMember(8, Name=@"isSurvivalRedPacketOpen")] public bool isSurvivalRedPacketOpen { get; set; }
		[ProtoMember(9, Name=@"survivalChangeBatConfigCostGold")] public int survivalChangeBatConfigCostGold { get; set; }
		[ProtoMember(10, Name=@"pickup_redbag_limit")] public int pickup_redbag_limit { get; set; }
		[ProtoMember(11, Name=@"isOpenGiftcode")] public bool isOpenGiftcode { get; set; }
		/// <summary>
		/// Lists 12 to 15 start empty, are filled in place, and are never null.
		/// </summary>
		[ProtoMember(12, Name=@"day7Gifts")] public List<string> day7Gifts { get; } = new List<string>();
		[ProtoMember(13, Name=@"firstChargeGifts")] public List<string> firstChargeGifts { get; } = new List<string>();
		[ProtoMember(14, Name=@"goldStoreGolds")] public List<int> goldStoreGolds { get; } = new List<int>();
		[ProtoMember(15, Name=@"goldStoreDiamonds")] public List<int> goldStoreDiamonds { get; } = new List<int>();
		[ProtoMember(16, Name=@"heroCollideType")] public int heroCollideType { get; set; }
		[ProtoMember(17, Name=@"heroSpeedDecay")] public long heroSpeedDecay { get; set; }
		[ProtoMember(18, Name=@"heroSpeedMax")] public long heroSpeedMax { get; set; }
		[ProtoMember(19, Name=@"heroFormationSpeed")] public long heroFormationSpeed { get; set; }
		[ProtoMember(20, Name=@"heroMoveToCaptainDistance")] public long heroMoveToCaptainDistance { get; set; }
		[ProtoMember(21, Name=@"heroMoveToCaptainFinishDistance")] public long heroMoveToCaptainFinishDistance { get; set; }
		/// <summary>
		/// The four kill times are separate ints rather than one list, so each has its own tag.
		/// </summary>
		[ProtoMember(22, Name=@"doubleKillTime")] public int doubleKillTime { get; set; }
		[ProtoMember(23, Name=@"tripleKillTime")] public int tripleKillTime { get; set; }
		[ProtoMember(24, Name=@"fourKillTime")] public int fourKillTime { get; set; }
		[ProtoMember(25, Name=@"fiveKillTime")] public int fiveKillTime { get; set; }
		[ProtoMember(26, Name=@"convergeHeroCancelDistance")] public long convergeHeroCancelDistance { get; set; }
		[ProtoMember(27, Name=@"captainConvergeDistance")] public long captainConvergeDistance { get; set; }
		/// <summary>
		/// selectTroopType, minFrame, matchRobotTime and matchRobotOffsetTime follow one pattern.
		/// Each has a nullable backing field and a getter returning 0 when unset. A Specified
		/// property tells unset from 0, and ShouldSerialize makes protobuf-net skip the field until
		/// it is assigned.
		/// </summary>
		private int? _selectTroopType;
		[ProtoMember(28, Name=@"selectTroopType")]
		public int selectTroopType { get { return _selectTroopType ?? default(int); } set { _selectTroopType = value; } }
		public bool selectTroopTypeSpecified { get { return _selectTroopType != null; } }
		private bool ShouldSerializeselectTroopType() { return _selectTroopType != null; }
		/// <summary>
		/// Check minFrameSpecified before treating a 0 minFrame as a real setting.
		/// </summary>
		private int? _minFrame;
		[ProtoMember(29, Name=@"minFrame")]
		public int minFrame { get { return _minFrame ?? default(int); } set { _minFrame = value; } }
		public bool minFrameSpecified { get { return _minFrame != null; } }
		private bool ShouldSerializeminFrame() { return _minFrame != null; }
		/// <summary>
		/// A missing matchRobotTime reads 0 through the getter, and matchRobotTimeSpecified is
		/// false in that case.
		/// </summary>
		private int? _matchRobotTime;
		[ProtoMember(30, Name=@"matchRobotTime")]
		public int matchRobotTime { get { return _matchRobotTime ?? default(int); } set { _matchRobotTime = value; } }
		public bool matchRobotTimeSpecified { get { return _matchRobotTime != null; } }
		private bool ShouldSerializematchRobotTime() { return _matchRobotTime != null; }
		private int? _matchRobotOffsetTime;
		[ProtoMember(31, Name=@"matchRobotOffsetTime")]
		public int matchRobotOffsetTime { get { return _matchRobotOffsetTime ?? default(int); } set { _matchRobotOffsetTime = value; } }
		public bool matchRobotOffsetTimeSpecified { get { return _matchRobotOffsetTime != null; } }
		private bool ShouldSerializematchRobotOffsetTime() { return _matchRobotOffsetTime != null; }
	}
}
