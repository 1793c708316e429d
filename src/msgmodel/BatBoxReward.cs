/*
 * Protobuf-net message holding one repeated list of Reward entries, plus a slot that keeps any
 * unknown fields so they survive a read-and-write round trip.
 */
namespace msgmodel
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="BatBoxReward")]
	public class BatBoxReward : global::ProtoBuf.IExtensible
	{
		public BatBoxReward() {}
		
	    /// <summary>
	    /// Created once and exposed without a setter, so deserializing appends to this list instead
	    /// of replacing it. An empty list writes nothing for field 1.
	    /// </summary>
	    private readonly global::System.Collections.Generic.List<Reward> _boxRewardList = new global::System.Collections.Generic.List<Reward>();
	    [global::ProtoBuf.ProtoMember(1, Name=@"boxRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
	    public global::System.Collections.Generic.List<Reward> boxRewardList
	    {
	    	get { return _boxRewardList; }
	    }
	 
	  
	    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
