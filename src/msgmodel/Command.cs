// 帧同步战斗的命令与帧，以及战斗相关的枚举（字段号由本项目定）
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

namespace msgmodel
{
	/// <summary>
	/// These enum values go on the wire as numbers, so reordering or renumbering members changes
	/// what the other side reads.
	/// </summary>
	[ProtoContract(Name=@"NetworkType")]
	public enum NetworkType { Online = 0, Local = 1 }

	[ProtoContract(Name=@"NewHandType")]
	public enum NewHandType { NewHand_No = 0, NewHand_Yes = 1 }

	[ProtoContract(Name=@"GameEventType")]
	public enum GameEventType { GameEvent_TenSeriesChampion = 0, GameEvent_SixKill = 1 }

	[ProtoContract(Name=@"FightMode")]
	public enum FightMode { SingleMode = 0, TeamMode = 1, SurvivalMode = 2, AloneMode = 3 }

	/// <summary>
	/// A frame pairs its index with its commands. The list is created empty, so a frame with no
	/// commands still has a non-null list.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"Frame")]
	public class Frame : Extensible
	{
		[ProtoMember(1, Name=@"index")] public int index { get; set; }
		[ProtoMember(2, Name=@"commands")] public List<Command> commands { get; } = new List<Command>();
	}

	/// <summary>
	/// Command is a tagged envelope: code names the payload kind and param holds that payload
	/// serialized by protobuf-net, so one Frame list can carry all four kinds.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"Command")]
	public class Command : Extensible
	{
		[ProtoMember(1, Name=@"uid")] public int uid { get; set; }
		[ProtoMember(2, Name=@"local")] public bool local { get; set; }
		[ProtoMember(3, Name=@"code")] public Type code { get; set; }
		[ProtoMember(4, Name=@"param")] public byte[] param { get; set; }
		/// <summary>
		/// Inside each class that nests an enum named Type, that name refers to the enum, so
		/// reflection types there must be written as System.Type.
		/// </summary>
		[ProtoContract(Name=@"Type")]
		public enum Type { Create = 0, Pos = 1, GroupOper = 2, HeroOper = 3 }
		/// <summary>
		/// Each overload fixes the code for its payload class, so code and param agree when set
		/// through SetCommand. Assigning code or param directly can break that pairing.
		/// </summary>
		public void SetCommand(CommandGroupCreate value) { Set(Type.Create, value); }
		public void SetCommand(CommandPos value) { Set(Type.Pos, value); }
		public void SetCommand(CommandGroupOperation value) { Set(Type.GroupOper, value); }
		public void SetCommand(CommandHeroOperation value) { Set(Type.HeroOper, value); }
		private void Set<T>(Type type, T value)
		{
			code = type;
			// Serializes the payload into a fresh stream and keeps the bytes; each call replaces
			// any earlier param.
			var stream = new MemoryStream();
			Serializer.Serialize(stream, value);
			param = stream.ToArray();
		}
		/// <summary>解出命令参数，每次一个新对象：并入用过的 cache 会留下前一条命令的 id 和列表</summary>
		public T GetCommand<T>(T cache)
		{
			// T is not checked against code, so callers choose T by switching on code first. A
			// null param becomes an empty stream because new MemoryStream(null) throws.
			return Serializer.Deserialize<T>(new MemoryStream(param ?? new byte[0]));
		}
	}

	[System.Serializable, ProtoContract(Name=@"CommandGroupCreate")]
	public class CommandGroupCreate : Extensible
	{
		[ProtoMember(1, Name=@"name")] public string name { get; set; }
		[ProtoMember(2, Name=@"skinId")] public int skinId { get; set; }
		[ProtoMember(3, Name=@"aiId")] public int aiId { get; set; }
		[ProtoMember(4, Name=@"teamId")] public int teamId { get; set; }
		/// <summary>
		/// These lists are get-only and never null; items are added to them, not assigned.
		/// </summary>
		[ProtoMember(5, Name=@"kingList")] public List<int> kingList { get; } = new List<int>();
		[ProtoMember(6, Name=@"kingListLv")] public List<int> kingListLv { get; } = new List<int>();
		[ProtoMember(7, Name=@"soldierList")] public List<int> soldierList { get; } = new List<int>();
		[ProtoMember(8, Name=@"soldierListLv")] public List<int> soldierListLv { get; } = new List<int>();
		[ProtoMember(9, Name=@"bat_group")] public List<BatGroup> bat_group { get; } = new List<BatGroup>();
		[ProtoMember(10, Name=@"curGroupIndex")] public int curGroupIndex { get; set; }
	}

	[System.Serializable, ProtoContract(Name=@"CommandPos")]
	public class CommandPos : Extensible
	{
		[ProtoMember(1, Name=@"type")] public Type type { get; set; }
		/// <summary>
		/// Coordinates are long integers, like the distance settings in GClientParameter.
		/// </summary>
		[ProtoMember(2, Name=@"x")] public long x { get; set; }
		[ProtoMember(3, Name=@"y")] public long y { get; set; }
		[ProtoContract(Name=@"Type")]
		public enum Type { Click = 0, Drag = 1, DragCancel = 2, OnDown = 3 }
	}

	[System.Serializable, ProtoContract(Name=@"CommandGroupOperation")]
	public class CommandGroupOperation : Extensible
	{
		[ProtoMember(1, Name=@"type")] public Type type { get; set; }
		/// <summary>
		/// id, x and y are optional. Each reads 0 when unset, its Specified property tells unset
		/// from 0, and its ShouldSerialize method keeps an unset value off the wire.
		/// </summary>
		private int? _id;
		[ProtoMember(2, Name=@"id")]
		public int id { get { return _id ?? default(int); } set { _id = value; } }
		public bool idSpecified { get { return _id != null; } }
		private bool ShouldSerializeid() { return _id != null; }
		private long? _x;
		[ProtoMember(3, Name=@"x")]
		public long x { get { return _x ?? default(long); } set { _x = value; } }
		public bool xSpecified { get { return _x != null; } }
		private bool ShouldSerializex() { return _x != null; }
		private long? _y;
		[ProtoMember(4, Name=@"y")]
		public long y { get { return _y ?? default(long); } set { _y = value; } }
		public bool ySpecified { get { return _y != null; } }
		private bool ShouldSerializey() { return _y != null; }
		[ProtoMember(5, Name=@"listInt")] public List<int> listInt { get; } = new List<int>();
		[ProtoMember(6, Name=@"param1")] public int param1 { get; set; }
		[ProtoContract(Name=@"Type")]
		public enum Type { Revive = 0, Leave = 1, Skill = 2, End = 3, Emoji = 4, FormationClick = 5, FormationOpen = 6, FormationClose = 7, AttackOpen = 8, AttackClose = 9, Propaganda = 10 }
	}

	[System.Serializable, ProtoContract(Name=@"CommandHeroOperation")]
	public class CommandHeroOperation : Extensible
	{
		[ProtoMember(1, Name=@"type")] public Type type { get; set; }
		[ProtoMember(2, Name=@"groupId")] public int groupId { get; set; }
		/// <summary>
		/// heroId is a ushort, so it holds 0 to 65535.
		/// </summary>
		[ProtoMember(3, Name=@"heroId")] public ushort heroId { get; set; }
		[ProtoContract(Name=@"Type")]
		public enum Type { Converge = 0 }
	}

	[System.Serializable, ProtoContract(Name=@"CSGetLoseFrame")]
	public class CSGetLoseFrame : Extensible, IProtoObject
	{
		/// <summary>
		/// Asks for one room's frames between startIndex and endIndex.
		/// </summary>
		[ProtoMember(1, Name=@"roomId")] public uint roomId { get; set; }
		[ProtoMember(2, Name=@"startIndex")] public int startIndex { get; set; }
		[ProtoMember(3, Name=@"endIndex")] public int endIndex { get; set; }
		public uint p_msgId { get { return 232313134; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSGetLoseFrame"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSGetLoseFrame);
	}
}
