/*
 * Wraps a list of IAttributeChange messages in one protobuf-net message, so a whole set of changes
 * can be sent and read as a single object.
 */
using System;
using System.Collections.Generic;
using obneto.game.tcp.pro;

namespace obneto.game.model {
	[Serializable]
	[ProtoBuf.ProtoContract(Name="IAttributeChanges")]
	public class IAttributeChanges : ProtoBuf.IExtensible {
		/// <summary>
		/// The list is readonly and created here, so it is never null, and deserializing adds the
		/// parsed items into this same instance.
		/// </summary>
		private readonly List<IAttributeChange> _list = new List<IAttributeChange>();
		
		public IAttributeChanges() {
		}
		
		
		[ProtoBuf.ProtoMember(1, Name="list", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<IAttributeChange> list { get { return _list; } }
		
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
