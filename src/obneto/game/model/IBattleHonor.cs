/*
 * Holds one battle honor record as a protobuf-net message, with each private field backing one
 * property whose ProtoMember tag sets its place on the wire. The getters and setters do no checks.
 * Fields read from the wire that have no tag in this class are kept in the extension object, so
 * they are written again on output.
 */
using System;
using obneto.game.tcp.pro;
using UnityEngine;

namespace obneto.game.model {
	[Serializable]
	[ProtoBuf.ProtoContract(Name="IBattleHonor")]
	public class IBattleHonor : ProtoBuf.IExtensible {
		private string _id;
		private int _shortId;
		private string _name;
		private int _code;
		private string _icon;
		private int _coinRate;
		private string _description;
		
		public IBattleHonor() {
		}
		
		/// <summary>
		/// Marked required, so the value is written even when it equals the type default. Tags 1 to
		/// 5, 8 and 18 identify the fields on the wire, so renumbering any of them breaks reading
		/// of data already encoded.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = ProtoBuf.DataFormat.Default)]
		public string id {
			get { return _id; }
			set { _id = value; }
		}
		
		/// <summary>
		/// TwosComplement is plain varint encoding: small non-negative numbers take one or two
		/// bytes, but any negative number takes ten.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name="shortId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int shortId {
			get { return _shortId; }
			set { _shortId = value; }
		}
		
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name="name", DataFormat = ProtoBuf.DataFormat.Default)]
		public string name {
			get { return _name; }
			set { _name = value; }
		}
		
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name="code", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int code {
			get { return _code; }
			set { _code = value; }
		}
		
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name="icon", DataFormat = ProtoBuf.DataFormat.Default)]
		public string icon {
			get { return _icon; }
			set { _icon = value; }
		}
		
		[ProtoBuf.ProtoMember(8, IsRequired = true, Name="coinRate", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int coinRate {
			get { return _coinRate; }
			set { _coinRate = value; }
		}
		
		[ProtoBuf.ProtoMember(18, IsRequired = true, Name="description", DataFormat = ProtoBuf.DataFormat.Default)]
		public string description {
			get { return _description; }
			set { _description = value; }
		}
		
		/// <summary>
		/// Stays null until protobuf-net asks for it with createIfMissing true, which happens when
		/// it meets a tag this class does not declare.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
