/*
 * Message of the DSC kind carrying a list of Day7GiftState entries as repeated field 1, serialized
 * by protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using msgmodel;
using msgdefine;

namespace msgmodel {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DSCUpdateDay7Gifts")]
	public class DSCUpdateDay7Gifts : global::ProtoBuf.IExtensible
	, global::ProtoBuf.IProtoObject
	{
		/// <summary>
		/// Created once and never replaced, since the property has no setter: protobuf-net adds
		/// entries it reads into this list and senders fill it in place; an empty list writes
		/// nothing for field 1.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Day7GiftState> _day7Gifts = new global::System.Collections.Generic.List<Day7GiftState>();
		[global::ProtoBuf.ProtoMember(1, Name=@"day7Gifts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<Day7GiftState> day7Gifts
		{
			get { return _day7Gifts; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		//auto mark,don't delete

		#region auto mark
		public uint p_msgId { get { return 2746766741; } }
		/// <summary>
		/// DSC rather than CS or SC is the kind reported to IProtoObject consumers.
		/// </summary>
		public global::ProtoBuf.ProtoType p_protoType { get {return ProtoType.DSC;} }
		public string p_typeName { get { return "DSCUpdateDay7Gifts";} }
		public System.Type p_type { get {return p_cacheType;} }
		public static System.Type p_cacheType = typeof(DSCUpdateDay7Gifts);
		#endregion
	}

}
