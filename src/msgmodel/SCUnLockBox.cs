/*
 * Server-to-client message returning the ResponseCode for a box unlock, serialized by protobuf-net
 * with the code as required field 1.
 */
using System;
using ProtoBuf;
using msgmodel;
using msgdefine;

namespace msgmodel {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCUnLockBox")]
	public class SCUnLockBox : global::ProtoBuf.IExtensible
	, global::ProtoBuf.IProtoObject
	{
		/// <summary>
		/// Plain enum field, so a reply built without setting code sends default(ResponseCode).
		/// </summary>
		private ResponseCode _code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ResponseCode code
		{
			get { return _code; }
			set { _code = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		//auto mark,don't delete

		#region auto mark
		public uint p_msgId { get { return 2807126059; } }
		public global::ProtoBuf.ProtoType p_protoType { get {return ProtoType.SC;} }
		public string p_typeName { get { return "SCUnLockBox";} }
		public System.Type p_type { get {return p_cacheType;} }
		/// <summary>
		/// Static, so it is initialized once for the type; p_type returns this Type rather than
		/// calling GetType.
		/// </summary>
		public static System.Type p_cacheType = typeof(SCUnLockBox);
		#endregion
	}

}
