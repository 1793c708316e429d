/*
 * Protobuf-net message for one item record with seven required fields, plus helpers that turn its
 * color number into a quality and show the matching card frame. colorEnum maps the number to a
 * quality. GetColorCardTF hides the four named frames under a transform and returns the one for
 * that quality. SetColorCard calls it and activates the result, leaving exactly one frame visible.
 */
namespace obneto.game.model
{
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    /// <summary>道具 (兵种/界王/皮肤的碎片等); type 见 ItemType</summary>
    [ProtoBuf.ProtoContract(Name="IItem")]
    [System.Serializable()]
    public class IItem : IExtensible
    {
        
        /// <summary>
        /// Backing fields; only the properties below carry the wire attributes.
        /// </summary>
        private string _id;
        private int _shortId;
        private string _name;
        private string _icon;
        private string _smallIcon;
        private int _color;
        private int _type;
        /// <summary>
        /// Keeps fields this contract does not know, so they survive a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        
        /// <summary>
        /// Renumbering any member changes the wire format and breaks data already encoded.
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
        /// IEmoji.GetChipid returns this value for a chip item.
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
        
        [ProtoBuf.ProtoMember(3, IsRequired=true, Name="name", DataFormat=ProtoBuf.DataFormat.Default)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="icon", DataFormat=ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get
            {
                return this._icon;
            }
            set
            {
                this._icon = value;
            }
        }
        
        [ProtoBuf.ProtoMember(5, IsRequired=true, Name="smallIcon", DataFormat=ProtoBuf.DataFormat.Default)]
        public string smallIcon
        {
            get
            {
                return this._smallIcon;
            }
            set
            {
                this._smallIcon = value;
            }
        }
        
        /// <summary>
        /// A raw number that colorEnum turns into a quality.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired=true, Name="color", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int color
        {
            get
            {
                return this._color;
            }
            set
            {
                this._color = value;
            }
        }
        
        /// <summary>
        /// Required, so protobuf-net writes it even when it is 0.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired=true, Name="type", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        /// <summary>品质: color 0 白, 1 蓝, 2 紫, 3 橙</summary>
        public EnumColor colorEnum
        {
            get
            {
                // Any value other than 1, 2 or 3, negatives included, falls to White.
                switch (this.color)
                {
                    case 1:
                        return EnumColor.Bule;
                    case 2:
                        return EnumColor.Purple;
                    case 3:
                        return EnumColor.Orange;
                    default:
                        return EnumColor.White;
                }
            }
        }
        
        /// <summary>卡框(bai/lan/zi/cheng)中按品质选出的那个, 其它的都隐藏</summary>
        public UnityEngine.Transform GetColorCardTF(UnityEngine.Transform tf)
        {
            // All four children named bai, lan, zi and cheng must exist, because each Find result
            // is used directly.
            tf.Find("bai").gameObject.SetActive(false);
            tf.Find("lan").gameObject.SetActive(false);
            tf.Find("zi").gameObject.SetActive(false);
            tf.Find("cheng").gameObject.SetActive(false);
            // The chosen frame is returned still hidden; the caller decides whether to show it.
            switch (this.colorEnum)
            {
                case EnumColor.Bule:
                    return tf.Find("lan");
                case EnumColor.Purple:
                    return tf.Find("zi");
                case EnumColor.Orange:
                    return tf.Find("cheng");
                default:
                    // Both White and any unmatched quality return bai.
                    return tf.Find("bai");
            }
        }
        
        /// <summary>只显示品质对应的卡框</summary>
        public void SetColorCard(UnityEngine.Transform tf)
        {
            // For example, color 2 first hides all four frames, then activates zi.
            this.GetColorCardTF(tf).gameObject.SetActive(true);
        }
    }
}
