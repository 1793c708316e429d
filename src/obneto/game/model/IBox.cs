/*
 * Holds one box record as a protobuf-net message, with no logic beyond getters and setters. Its
 * values fall into groups: identity and display fields, the box's own coin, diamond and medal
 * numbers, and opening settings. The opening settings have min and max pairs for coin, diamond and
 * one item id. Then come item numbers per group (general, blue, purple, orange and skin) and three
 * repeated int lists, itemMin, itemMax and itemRate. Nothing here checks that a min is not above
 * its max, or that the lists have equal lengths.
 */
using System;
using System.Collections.Generic;
using obneto.game.tcp.pro;
using UnityEngine;

namespace obneto.game.model {
	[Serializable]
	[ProtoBuf.ProtoContract(Name="IBox")]
	public class IBox : ProtoBuf.IExtensible {
		/// <summary>
		/// Each field backs exactly one property below. The ProtoMember tag on that property, not
		/// the order of these fields, sets the wire layout.
		/// </summary>
		private string _id;
		private int _shortId;
		private string _name;
		private string _icon;
		private int _color;
		private int _type;
		private int _coin;
		private int _diamond;
		private int _medal;
		private int _openType;
		private int _openTime;
		private int _openCoinMin;
		private int _openCoinMax;
		private int _openDiamondMin;
		private int _openDiamondMax;
		private string _openItem;
		private int _openItemMin;
		private int _openItemMax;
		private int _itemTotal;
		private int _itemCount;
		/// <summary>
		/// The three repeated lists are created here and exposed without setters, so they are never
		/// null and deserialization fills them in place.
		/// </summary>
		private readonly List<int> _itemMin = new List<int>();
		private readonly List<int> _itemMax = new List<int>();
		private readonly List<int> _itemRate = new List<int>();
		private int _blueItemTotal;
		private int _blueItemCount;
		private int _blueItemMin;
		private int _blueItemMax;
		private int _purpleItemTotal;
		private int _purpleItemCount;
		private int _purpleItemMin;
		private int _purpleItemMax;
		private int _orangeItemTotal;
		private int _orangeItemCount;
		private int _orangeItemMin;
		private int _orangeItemMax;
		private int _skinItemCount;
		private int _skinItemMin;
		private int _skinItemMax;
		private string _description;
		
		public IBox() {
		}
		
		/// <summary>
		/// Required members are written even when they hold the type default, so a box whose
		/// numbers are all zero still writes every required tag.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = ProtoBuf.DataFormat.Default)]
		public string id {
			get { return _id; }
			set { _id = value; }
		}
		
		/// <summary>
		/// TwosComplement is plain varint encoding: small non-negative values are short, while any
		/// negative value takes ten bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name="shortId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int shortId {
			get { return _shortId; }
			set { _shortId = value; }
		}
		
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name="name", DataFormat = ProtoBuf.DataFormat.Default)]
		public string name {
			get { return _name; }
			set { _name = value; }
		}
		
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name="icon", DataFormat = ProtoBuf.DataFormat.Default)]
		public string icon {
			get { return _icon; }
			set { _icon = value; }
		}
		
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name="color", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int color {
			get { return _color; }
			set { _color = value; }
		}
		
		/// <summary>
		/// Tag numbers only need to be unique within the message, and renumbering any of them
		/// breaks reading of data already encoded.
		/// </summary>
		[ProtoBuf.ProtoMember(7, IsRequired = true, Name="type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int type {
			get { return _type; }
			set { _type = value; }
		}
		
		[ProtoBuf.ProtoMember(8, IsRequired = true, Name="coin", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int coin {
			get { return _coin; }
			set { _coin = value; }
		}
		
		[ProtoBuf.ProtoMember(9, IsRequired = true, Name="diamond", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int diamond {
			get { return _diamond; }
			set { _diamond = value; }
		}
		
		[ProtoBuf.ProtoMember(10, IsRequired = true, Name="medal", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int medal {
			get { return _medal; }
			set { _medal = value; }
		}
		
		/// <summary>
		/// openType and openTime are plain ints with no unit, range or enum check.
		/// </summary>
		[ProtoBuf.ProtoMember(12, IsRequired = true, Name="openType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int openType {
			get { return _openType; }
			set { _openType = value; }
		}
		
		[ProtoBuf.ProtoMember(13, IsRequired = true, Name="openTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int openTime {
			get { return _openTime; }
			set { _openTime = value; }
		}
		
		/// <summary>
		/// The coin pair and the diamond pair after it are stored exactly as given; a min above its
		/// max is kept unchanged.
		/// </summary>
		[ProtoBuf.ProtoMember(14, IsRequired = true, Name="openCoinMin", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int openCoinMin {
			get { return _openCoinMin; }
			set { _openCoinMin = value; }
		}
		
		[ProtoBuf.ProtoMember(15, IsRequired = true, Name="openCoinMax", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int openCoinMax {
			get { return _openCoinMax; }
			set { _openCoinMax = value; }
		}
		
		[ProtoBuf.ProtoMember(16, IsRequired = true, Name="openDiamondMin", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int openDiamondMin {
			get { return _openDiamondMin; }
			set { _openDiamondMin = value; }
		}
		
		[ProtoBuf.ProtoMember(17, IsRequired = true, Name="openDiamondMax", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int openDiamondMax {
			get { return _openDiamondMax; }
			set { _openDiamondMax = value; }
		}
		
		/// <summary>
		/// openItem is a string id that sits with openItemMin and openItemMax; a null or empty id
		/// is stored unchanged.
		/// </summary>
		[ProtoBuf.ProtoMember(18, IsRequired = true, Name="openItem", DataFormat = ProtoBuf.DataFormat.Default)]
		public string openItem {
			get { return _openItem; }
			set { _openItem = value; }
		}
		
		[ProtoBuf.ProtoMember(19, IsRequired = true, Name="openItemMin", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int openItemMin {
			get { return _openItemMin; }
			set { _openItemMin = value; }
		}
		
		[ProtoBuf.ProtoMember(20, IsRequired = true, Name="openItemMax", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int openItemMax {
			get { return _openItemMax; }
			set { _openItemMax = value; }
		}
		
		/// <summary>
		/// itemTotal and itemCount are independent ints; the class does not relate them to each
		/// other or to the list lengths below.
		/// </summary>
		[ProtoBuf.ProtoMember(21, IsRequired = true, Name="itemTotal", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int itemTotal {
			get { return _itemTotal; }
			set { _itemTotal = value; }
		}
		
		[ProtoBuf.ProtoMember(22, IsRequired = true, Name="itemCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int itemCount {
			get { return _itemCount; }
			set { _itemCount = value; }
		}
		
		/// <summary>
		/// Repeated field without IsPacked, so each element is written with its own tag. With no
		/// setter, protobuf-net adds the elements into the existing list.
		/// </summary>
		[ProtoBuf.ProtoMember(23, Name="itemMin", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> itemMin { get { return _itemMin; } }
		
		[ProtoBuf.ProtoMember(24, Name="itemMax", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> itemMax { get { return _itemMax; } }
		
		/// <summary>
		/// itemRate values are kept exactly as read, with no normalising, and their count is not
		/// compared with itemMin or itemMax.
		/// </summary>
		[ProtoBuf.ProtoMember(25, Name="itemRate", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> itemRate { get { return _itemRate; } }
		
		/// <summary>
		/// The blue, purple and orange groups each have the same four fields, Total, Count, Min and
		/// Max, at tags 26 to 37.
		/// </summary>
		[ProtoBuf.ProtoMember(26, IsRequired = true, Name="blueItemTotal", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int blueItemTotal {
			get { return _blueItemTotal; }
			set { _blueItemTotal = value; }
		}
		
		[ProtoBuf.ProtoMember(27, IsRequired = true, Name="blueItemCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int blueItemCount {
			get { return _blueItemCount; }
			set { _blueItemCount = value; }
		}
		
		[ProtoBuf.ProtoMember(28, IsRequired = true, Name="blueItemMin", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int blueItemMin {
			get { return _blueItemMin; }
			set { _blueItemMin = value; }
		}
		
		[ProtoBuf.ProtoMember(29, IsRequired = true, Name="blueItemMax", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int blueItemMax {
			get { return _blueItemMax; }
			set { _blueItemMax = value; }
		}
		
		[ProtoBuf.ProtoMember(30, IsRequired = true, Name="purpleItemTotal", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int purpleItemTotal {
			get { return _purpleItemTotal; }
			set { _purpleItemTotal = value; }
		}
		
		[ProtoBuf.ProtoMember(31, IsRequired = true, Name="purpleItemCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int purpleItemCount {
			get { return _purpleItemCount; }
			set { _purpleItemCount = value; }
		}
		
		[ProtoBuf.ProtoMember(32, IsRequired = true, Name="purpleItemMin", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int purpleItemMin {
			get { return _purpleItemMin; }
			set { _purpleItemMin = value; }
		}
		
		[ProtoBuf.ProtoMember(33, IsRequired = true, Name="purpleItemMax", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int purpleItemMax {
			get { return _purpleItemMax; }
			set { _purpleItemMax = value; }
		}
		
		[ProtoBuf.ProtoMember(34, IsRequired = true, Name="orangeItemTotal", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int orangeItemTotal {
			get { return _orangeItemTotal; }
			set { _orangeItemTotal = value; }
		}
		
		[ProtoBuf.ProtoMember(35, IsRequired = true, Name="orangeItemCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int orangeItemCount {
			get { return _orangeItemCount; }
			set { _orangeItemCount = value; }
		}
		
		[ProtoBuf.ProtoMember(36, IsRequired = true, Name="orangeItemMin", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int orangeItemMin {
			get { return _orangeItemMin; }
			set { _orangeItemMin = value; }
		}
		
		[ProtoBuf.ProtoMember(37, IsRequired = true, Name="orangeItemMax", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int orangeItemMax {
			get { return _orangeItemMax; }
			set { _orangeItemMax = value; }
		}
		
		/// <summary>
		/// The skin group has Count, Min and Max but no Total field, at tags 38 to 40.
		/// </summary>
		[ProtoBuf.ProtoMember(38, IsRequired = true, Name="skinItemCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int skinItemCount {
			get { return _skinItemCount; }
			set { _skinItemCount = value; }
		}
		
		[ProtoBuf.ProtoMember(39, IsRequired = true, Name="skinItemMin", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int skinItemMin {
			get { return _skinItemMin; }
			set { _skinItemMin = value; }
		}
		
		[ProtoBuf.ProtoMember(40, IsRequired = true, Name="skinItemMax", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int skinItemMax {
			get { return _skinItemMax; }
			set { _skinItemMax = value; }
		}
		
		/// <summary>
		/// A new member needs a tag that no property above already uses.
		/// </summary>
		[ProtoBuf.ProtoMember(42, IsRequired = true, Name="description", DataFormat = ProtoBuf.DataFormat.Default)]
		public string description {
			get { return _description; }
			set { _description = value; }
		}
		
		/// <summary>
		/// Holds wire fields that have no tag in this class; it is created only when protobuf-net
		/// passes createIfMissing true.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
