/*
 * Wraps a list of IBattleHonor records in one protobuf-net message, so the whole table of honors
 * can be sent and read as one object.
 */
using System;
using System.Collections.Generic;
using obneto.game.tcp.pro;

namespace obneto.game.model {
	[Serializable]
	[ProtoBuf.ProtoContract(Name="IBattleHonors")]
	public class IBattleHonors : ProtoBuf.IExtensible {
		/// <summary>
		/// The list is readonly and created here, so it is never null, and deserialization fills
		/// this same instance in place.
		/// </summary>
		private readonly List<IBattleHonor> _list = new List<IBattleHonor>();
		
		public IBattleHonors() {
		}
		
		
		[ProtoBuf.ProtoMember(1, Name="list", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<IBattleHonor> list { get { return _list; } }
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
