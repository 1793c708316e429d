/*
 * Protobuf message for one season reward row, keyed by a string id and an int shortId. When its
 * container ISeasonRewards is loaded, the table loader indexes each row under both keys. All nine
 * fields are required, so each is always written, even at its default value. The remaining fields
 * hold coin, diamond and medal amounts, plus two string-plus-count pairs.
 */
namespace obneto.game.model
{
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    /// <summary>赛季奖励 (按段位, DSCSeasonReward 给出每个段位的奖励 shortId)</summary>
    [ProtoBuf.ProtoContract(Name="ISeasonReward")]
    [System.Serializable()]
    public class ISeasonReward : IExtensible
    {
        
        /// <summary>
        /// id and shortId are the lookup keys: a row with a null or empty id is left out of the
        /// id/shortId index, but stays in its table list.
        /// </summary>
        private string _id;
        private int _shortId;
        private int _coinReward;
        private int _diamondReward;
        private int _medalReward;
        private string _itemReward;
        private int _itemNum;
        private string _boxListReward;
        private int _boxListNum;
        private IExtension extensionObject;
        
        /// <summary>
        /// IsRequired makes the serializer always write this field, and makes parsing fail when the
        /// field is absent from the input.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="id", DataFormat=ProtoBuf.DataFormat.Default)]
        public string id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        /// <summary>
        /// TwosComplement writes the int as a plain varint, so negative values take ten bytes on
        /// the wire.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired=true, Name="shortId", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int shortId
        {
            get
            {
                return this._shortId;
            }
            set
            {
                this._shortId = value;
            }
        }
        
        [ProtoBuf.ProtoMember(3, IsRequired=true, Name="coinReward", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int coinReward
        {
            get
            {
                return this._coinReward;
            }
            set
            {
                this._coinReward = value;
            }
        }
        
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="diamondReward", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int diamondReward
        {
            get
            {
                return this._diamondReward;
            }
            set
            {
                this._diamondReward = value;
            }
        }
        
        [ProtoBuf.ProtoMember(5, IsRequired=true, Name="medalReward", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int medalReward
        {
            get
            {
                return this._medalReward;
            }
            set
            {
                this._medalReward = value;
            }
        }
        
        /// <summary>
        /// itemReward is a string whose quantity is itemNum (field 7). The two are read as a pair,
        /// with no check that they agree.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired=true, Name="itemReward", DataFormat=ProtoBuf.DataFormat.Default)]
        public string itemReward
        {
            get
            {
                return this._itemReward;
            }
            set
            {
                this._itemReward = value;
            }
        }
        
        [ProtoBuf.ProtoMember(7, IsRequired=true, Name="itemNum", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int itemNum
        {
            get
            {
                return this._itemNum;
            }
            set
            {
                this._itemNum = value;
            }
        }
        
        /// <summary>
        /// boxListReward pairs with its quantity boxListNum (field 9), in the same way as
        /// itemReward and itemNum.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired=true, Name="boxListReward", DataFormat=ProtoBuf.DataFormat.Default)]
        public string boxListReward
        {
            get
            {
                return this._boxListReward;
            }
            set
            {
                this._boxListReward = value;
            }
        }
        
        [ProtoBuf.ProtoMember(9, IsRequired=true, Name="boxListNum", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int boxListNum
        {
            get
            {
                return this._boxListNum;
            }
            set
            {
                this._boxListNum = value;
            }
        }
        
        /// <summary>
        /// Unknown fields read from newer data are kept in extensionObject. It is created only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
