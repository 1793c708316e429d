/*
 * Defines a protobuf-net message holding one optional kingId and a repeated list of soldierId
 * values. An unset kingId reads as 0, so kingIdSpecified is the only way to tell 0 from absent.
 * Unknown fields are kept in extensionObject.
 */
namespace msgmodel
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BatGroup")]
	public class BatGroup : global::ProtoBuf.IExtensible
	{
		public BatGroup() {}
		
		private int? _kingId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"kingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int kingId
		{
			get { return _kingId ?? default(int); }
			set { _kingId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool kingIdSpecified
		{
			get { return _kingId != null; }
			// Acts only when the requested state differs from the current one. Setting true on an
			// unset field stores 0, which is then serialized as an explicit 0. Setting false
			// clears it to null.
			set { if (value == (_kingId == null)) _kingId = value ? this.kingId : (int?)null; }
		}
		/// <summary>
		/// protobuf-net finds this method by naming convention and skips field 1 when it returns
		/// false.
		/// </summary>
		private bool ShouldSerializekingId() { return kingIdSpecified; }
		public void ResetkingId() { kingIdSpecified = false; }
		
		/// <summary>
		/// Get-only list that deserialization appends into; it is never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _soldierId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name=@"soldierId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> soldierId
		{
			get { return _soldierId; }
		}
		
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
