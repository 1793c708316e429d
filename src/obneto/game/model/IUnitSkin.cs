/*
 * Describes a unit skin as a protobuf record whose fields are all marked required, and adapts it
 * to IShop through overrides. GetShopgoodsNumIcon uses type to pick a price and currency icon,
 * GetChipid resolves chipItem through ProtoItemManager, and GetName passes name through
 * LanguageUtil.GetText.
 */
using System;
using ProtoBuf;
using obneto.game.tcp.pro;

namespace obneto.game.model
{
	[Serializable]
	[ProtoContract(Name=@"IUnitSkin")]
	public class IUnitSkin : IShop, global::ProtoBuf.IExtensible
	{		
		private string _id;
		/// <summary>
		/// Tag numbers run from 1 to 19 and skip 6, 13, 15 and 18. The existing numbers identify
		/// fields on the wire and must not be reused for other data.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}
		
		private int _shortId;
		[ProtoMember(2, IsRequired = true, Name=@"shortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int shortId
		{
			get { return _shortId; }
			set { _shortId = value; }
		}
		
		/// <summary>
		/// Returns the same value as shortId, for callers that only see IShop.
		/// </summary>
		public override int GetShortId ()
		{
			return shortId;
		}

		
		private string _name;
		[ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		
		private string _icon;
		[ProtoMember(4, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}		
		
	    // 头像 
		private string _headIcon;
		[ProtoMember(5, IsRequired = true, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string headIcon
		{
			get { return _headIcon; }
			set { _headIcon = value; }
		}
		
		
		private int _type;
		[ProtoMember(7, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private int _coin;
		[ProtoMember(8, IsRequired = true, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int coin
		{
			get { return _coin; }
			set { _coin = value; }
		}		
		
		private int _diamond;
		[ProtoMember(9, IsRequired = true, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		
		private int _medal;
		[ProtoMember(10, IsRequired = true, Name=@"medal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int medal
		{
			get { return _medal; }
			set { _medal = value; }
		}	
		
		private string _chipItem;
		[ProtoMember(11, IsRequired = true, Name=@"chipItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string chipItem
		{
			get { return _chipItem; }
			set { _chipItem = value; }
		}
		
		private int _chipNum;
		[ProtoMember(12, IsRequired = true, Name=@"chipNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int chipNum
		{
			get { return _chipNum; }
			set { _chipNum = value; }
		}	

		/// <summary>
		/// The type field also serves as the reward type reported through IShop; it is the same
		/// number that selects the currency in GetShopgoodsNumIcon.
		/// </summary>
		public override int GetRewardtype()
		{
			return type;
		}

		public override string GetId()
		{
			return id;
		}
		
		
		private string _prefab;
		[ProtoMember(14, IsRequired = true, Name=@"prefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string prefab
		{
			get { return _prefab; }
			set { _prefab = value; }
		}
		
		
		private int _upType;
		[ProtoMember(16, IsRequired = true, Name=@"upType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int upType
		{
			get { return _upType; }
			set { _upType = value; }
		}
		
		/// <summary>
		/// Stored as a 64-bit long, unlike the other numeric fields, which are 32-bit ints.
		/// </summary>
		private long _upValue;
		[ProtoMember(17, IsRequired = true, Name=@"upValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long upValue
		{
			get { return _upValue; }
			set { _upValue = value; }
		}
		
		
		private string _description;
		[ProtoMember(19, IsRequired = true, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string description
		{
			get { return _description; }
			set { _description = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


		public override string GetIcon(){
			return icon;
		}

		/// <summary>
		/// Looks up the item named by chipItem and returns its shortId, so the result depends on
		/// the items loaded in ProtoItemManager.
		/// </summary>
		public override int GetChipid(){
			return ProtoItemManager.getIItem<IItem>(chipItem).shortId;
		}
		
		public override string GetName(){
			return LanguageUtil.GetText(name);	
		}

		/// <summary>
		/// Returns the price in the currency chosen by type and puts the matching icon in the out
		/// parameter. Type 0 gives coin with the gold icon, 1 gives diamond, 2 gives medal with the
		/// cup icon, and 3 gives chipNum with the chip item's icon. Any other type returns 0 and a
		/// null icon. Example: type 2 with medal 30 returns 30 and the cup icon string.
		/// </summary>
		public override int GetShopgoodsNumIcon(out string icon){
			int  num = 0;
			icon = null;
			if(type == 0){
				num = coin;
				icon= TopResoures.GetIconStr(msgmodel.RewardType.RewardGold);
			}else if(type == 1){
				num = diamond;
				icon= TopResoures.GetIconStr(msgmodel.RewardType.RewardDiamond);
			}else if(type == 2){
				num = medal;
				icon= TopResoures.GetIconStr(msgmodel.RewardType.RewardCup);
			}else if(type == 3){
				num = chipNum;
				// Resolves the chip a second time, by its short id, to read its icon.
				IItem iitem =ProtoItemManager.getIItem<IItem>(GetChipid());
				icon= iitem.icon;
			}
			return num;
		}

	}
}
