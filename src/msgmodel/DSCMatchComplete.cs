/*
 * Defines a protobuf message with no fields of its own, so its fixed message id and DSC proto type
 * are all that identify it. Any unknown fields that are read in are kept in the extension object.
 */
using obneto.game.model;
using obneto.game.tcp;
using System;
using ProtoBuf;
namespace msgmodel
{
	[Serializable]
	[ProtoContract(Name=@"DSCMatchComplete")]
	public class DSCMatchComplete : global::ProtoBuf.IExtensible, IProtoObject
	{		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		#region Implementation of IProtoObject
		public uint p_msgId{get{return 836518742;}}
		public global::ProtoBuf.ProtoType p_protoType { get { return global::ProtoBuf.ProtoType.DSC; } }
		public string p_typeName { get { return "DSCMatchComplete"; } }
		public static Type p_cacheType = typeof(DSCMatchComplete);
		public Type p_type { get { return p_cacheType; } }
		#endregion
	}	
}
