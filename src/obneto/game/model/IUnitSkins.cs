/*
 * Wraps a repeated field of IUnitSkin records as one protobuf message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace obneto.game.model
{
	[Serializable]
	[ProtoContract(Name=@"IUnitSkins")]
	public class IUnitSkins : global::ProtoBuf.IExtensible
	{
	    /// <summary>
	    /// Readonly and never replaced, so protobuf-net fills this same instance when reading. It
	    /// is empty rather than null when no skins were sent.
	    /// </summary>
	    private readonly System.Collections.Generic.List<IUnitSkin> _list = new System.Collections.Generic.List<IUnitSkin>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<IUnitSkin> list{
			get {return _list;}
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
