/*
 * A protobuf-net message contract wrapping one optional nested LegionBaseData at tag 1, tagged
 * DSC. There is no separate presence flag, so a null reference is the only sign that the field is
 * missing. The p_ members return fixed identity values for IProtoObject.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace msgmodel
{
	[ProtoContract(Name = "DSCEditLegionBase")]
	[Serializable]
	public class DSCEditLegionBase : IExtensible, IProtoObject
	{
		private LegionBaseData _baseData;

		private IExtension extensionObject;

		public static Type p_cacheType = typeof(DSCEditLegionBase);

		/// <summary>
		/// A null value is not written, and on reading a message without tag 1 the property stays
		/// null. Callers must check for null before using it.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "baseData", DataFormat = DataFormat.Default), DefaultValue(null)]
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
				return 327375914u;
			}
		}

		public ProtoType p_protoType
		{
			get
			{
				return ProtoType.DSC;
			}
		}

		public string p_typeName
		{
			get
			{
				return "DSCEditLegionBase";
			}
		}

		public Type p_type
		{
			get
			{
				return DSCEditLegionBase.p_cacheType;
			}
		}
	}
}
