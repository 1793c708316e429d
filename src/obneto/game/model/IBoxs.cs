/*
 * Wraps a list of IBox records in one protobuf-net message, so a whole table of boxes is sent and
 * read as one object.
 */
using System;
using System.Collections.Generic;
using obneto.game.tcp.pro;

namespace obneto.game.model {
	[Serializable]
	[ProtoBuf.ProtoContract(Name="IBoxs")]
	public class IBoxs : ProtoBuf.IExtensible {
		/// <summary>
		/// The list is readonly and created here, so it is never null, and deserialization adds
		/// into this same instance.
		/// </summary>
		private readonly List<IBox> _list = new List<IBox>();
		
		public IBoxs() {
		}
		
		
		[ProtoBuf.ProtoMember(1, Name="list", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<IBox> list { get { return _list; } }
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
