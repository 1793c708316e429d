/*
 * Holds an optional unsigned 64-bit value and an optional string for protobuf-net serialization,
 * each in a nullable field so an unset value is told apart from zero or an empty string.
 * Properties read with a fallback, Specified flags and ShouldSerialize hooks decide what the
 * serializer writes, and Reset clears a field.
 */
namespace msgmodel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GmSearchPlayerData")]
    public class GmSearchPlayerData : global::ProtoBuf.IExtensible
    {
        public GmSearchPlayerData() {}
        
        private ulong? _player_guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong player_guid
        {
            get { return _player_guid ?? default(ulong); }
            set { _player_guid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool player_guidSpecified
        {
            get { return _player_guid != null; }
            // Acts only when the requested state differs from the current one: true on an unset
            // field stores 0, false clears it, and true on a set field keeps its value.
            set { if (value == (_player_guid == null)) _player_guid = value ? this.player_guid : (ulong?)null; }
        }
        private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
        public void Resetplayer_guid() { player_guidSpecified = false; }
        
        private string _player_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string player_name
        {
            // Unset reads as empty; assigning null unsets the field, while assigning an empty
            // string counts as present and is written.
            get { return _player_name ?? ""; }
            set { _player_name = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool player_nameSpecified
        {
            get { return _player_name != null; }
            set { if (value == (_player_name == null)) _player_name = value ? this.player_name : (string)null; }
        }
        private bool ShouldSerializeplayer_name() { return player_nameSpecified; }
        public void Resetplayer_name() { player_nameSpecified = false; }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
