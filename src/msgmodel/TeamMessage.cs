/*
 * Describes one player in a team as seven optional protobuf fields, numbered 1 to 7. Each field
 * keeps a nullable backing value so absence can be told apart from a default. The getter
 * substitutes a default, the Specified property reports or changes presence, and the private
 * ShouldSerialize method lets the serializer skip absent fields. Unlike the message classes beside
 * it, it exposes no message id, kind or type name.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace msgmodel
{
	[Serializable]
	[ProtoContract(Name = @"TeamPlayer")]
	public class TeamPlayer : IExtensible
	{
		/// <summary>
		/// Null means the field was not received or never set, and all seven start null.
		/// </summary>
		private ulong? _playerGuid;
		private string _playerName;
		private int? _ladderId;
		private string _headId;
		private int? _sex;
		private int? _country;
		private int? _player_lv;
		private IExtension extensionObject;

		public TeamPlayer() {}

		[ProtoMember(1, IsRequired = false, Name=@"playerGuid", DataFormat = DataFormat.TwosComplement)]
		public ulong playerGuid
		{
			// An absent guid reads as 0, the same as a guid explicitly set to 0; check
			// playerGuidSpecified to tell them apart.
			get { return _playerGuid ?? default(ulong); }
			set { _playerGuid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool playerGuidSpecified
		{
			get { return _playerGuid != null; }
			// This changes state only when presence differs. With _playerGuid null, setting true
			// stores 0 so the field will be written, and setting false clears it. Setting the
			// current state again does nothing.
			set { if (value == (_playerGuid == null)) _playerGuid = value ? this.playerGuid : (ulong?)null; }
		}
		/// <summary>
		/// protobuf-net calls this pattern method to decide whether field 1 is written, so unset
		/// fields cost no bytes.
		/// </summary>
		private bool ShouldSerializeplayerGuid() { return playerGuidSpecified; }
		public void ResetplayerGuid() { playerGuidSpecified = false; }

		[ProtoMember(2, IsRequired = false, Name=@"playerName", DataFormat = DataFormat.Default)]
		public string playerName
		{
			get { return _playerName ?? global::System.String.Empty; }
			// Assigning null here makes the name absent again, the same as ResetplayerName, while
			// the getter still returns an empty string.
			set { _playerName = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool playerNameSpecified
		{
			get { return _playerName != null; }
			set { if (value == (_playerName == null)) _playerName = value ? this.playerName : (string)null; }
		}
		private bool ShouldSerializeplayerName() { return playerNameSpecified; }
		public void ResetplayerName() { playerNameSpecified = false; }

		/// <summary>
		/// TwosComplement writes int values as plain varints, so a negative ladderId takes ten
		/// bytes on the wire.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"ladderId", DataFormat = DataFormat.TwosComplement)]
		public int ladderId
		{
			get { return _ladderId ?? default(int); }
			set { _ladderId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool ladderIdSpecified
		{
			get { return _ladderId != null; }
			set { if (value == (_ladderId == null)) _ladderId = value ? this.ladderId : (int?)null; }
		}
		private bool ShouldSerializeladderId() { return ladderIdSpecified; }
		public void ResetladderId() { ladderIdSpecified = false; }

		[ProtoMember(4, IsRequired = false, Name=@"headId", DataFormat = DataFormat.Default)]
		public string headId
		{
			get { return _headId ?? global::System.String.Empty; }
			set { _headId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool headIdSpecified
		{
			get { return _headId != null; }
			set { if (value == (_headId == null)) _headId = value ? this.headId : (string)null; }
		}
		private bool ShouldSerializeheadId() { return headIdSpecified; }
		public void ResetheadId() { headIdSpecified = false; }

		[ProtoMember(5, IsRequired = false, Name=@"sex", DataFormat = DataFormat.TwosComplement)]
		public int sex
		{
			get { return _sex ?? default(int); }
			set { _sex = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool sexSpecified
		{
			get { return _sex != null; }
			set { if (value == (_sex == null)) _sex = value ? this.sex : (int?)null; }
		}
		private bool ShouldSerializesex() { return sexSpecified; }
		public void Resetsex() { sexSpecified = false; }

		[ProtoMember(6, IsRequired = false, Name=@"country", DataFormat = DataFormat.TwosComplement)]
		public int country
		{
			get { return _country ?? default(int); }
			set { _country = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool countrySpecified
		{
			get { return _country != null; }
			set { if (value == (_country == null)) _country = value ? this.country : (int?)null; }
		}
		private bool ShouldSerializecountry() { return countrySpecified; }
		public void Resetcountry() { countrySpecified = false; }

		[ProtoMember(7, IsRequired = false, Name=@"player_lv", DataFormat = DataFormat.TwosComplement)]
		public int player_lv
		{
			get { return _player_lv ?? default(int); }
			set { _player_lv = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool player_lvSpecified
		{
			get { return _player_lv != null; }
			set { if (value == (_player_lv == null)) _player_lv = value ? this.player_lv : (int?)null; }
		}
		private bool ShouldSerializeplayer_lv() { return player_lvSpecified; }
		public void Resetplayer_lv() { player_lvSpecified = false; }

		/// <summary>
		/// When createIfMissing is true, this lazily creates the store protobuf-net uses for fields
		/// whose numbers are not declared above, so unknown fields can be kept.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
