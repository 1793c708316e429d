/*
 * A protobuf-net message contract with two optional fields: a 64-bit player_guid (tag 1) and a
 * nested LegionBaseData (tag 2). A nullable backing field records whether player_guid is present,
 * and the Specified, ShouldSerialize and Reset members read and clear it. The p_ members return
 * fixed identity values for IProtoObject.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace msgmodel
{
	[ProtoContract(Name = "CSEditLegionBase")]
	[Serializable]
	public class CSEditLegionBase : IExtensible, IProtoObject
	{
		/// <summary>
		/// Null means the field is absent. The public getter then reads 0, so an absent id and an
		/// explicit 0 can only be told apart through player_guidSpecified.
		/// </summary>
		private ulong? _player_guid;

		private LegionBaseData _baseData;

		private IExtension extensionObject;

		public static Type p_cacheType = typeof(CSEditLegionBase);

		[ProtoMember(1, IsRequired = false, Name = "player_guid", DataFormat = DataFormat.TwosComplement)]
		public ulong player_guid
		{
			get
			{
				ulong? nullable = this._player_guid;
				return (!nullable.HasValue) ? 0uL : nullable.Value;
			}
			set
			{
				this._player_guid = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool player_guidSpecified
		{
			get
			{
				ulong? nullable = this._player_guid;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value;
				ulong? nullable = this._player_guid;
				// This acts only when the requested state differs from the current one. Turning it
				// on while unset stores the getter's 0; turning it off while set clears the value
				// to null.
				if (flag == !nullable.HasValue)
				{
					this._player_guid = ((!value) ? default(ulong?) : new ulong?(this.player_guid));
				}
			}
		}

		private bool ShouldSerializeplayer_guid()
		{
			return this.player_guidSpecified;
		}

		public void Resetplayer_guid()
		{
			this.player_guidSpecified = false;
		}

		/// <summary>
		/// A null baseData is left out of the output; any non-null value is written as a nested
		/// message.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "baseData", DataFormat = DataFormat.Default), DefaultValue(null)]
		public LegionBaseData baseData
		{
			get
			{
				return this._baseData;
			}
			set
			{
				this._baseData = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		public uint p_msgId
		{
			get
			{
				return 68447986u;
			}
		}

		public ProtoType p_protoType
		{
			get
			{
				return ProtoType.CS;
			}
		}

		public string p_typeName
		{
			get
			{
				return "CSEditLegionBase";
			}
		}

		public Type p_type
		{
			get
			{
				return CSEditLegionBase.p_cacheType;
			}
		}
	}
}
