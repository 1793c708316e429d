/*
 * Message classes expose their id, direction and type through four read-only properties; ProtoType
 * names the three possible directions.
 */
namespace ProtoBuf
{
    /// <summary>生成的消息类的公共契约：消息号、方向、类型名和类型。</summary>
    public interface IProtoObject
    {
        uint p_msgId { get; }
        ProtoType p_protoType { get; }
        string p_typeName { get; }
        System.Type p_type { get; }
    }

    /// <summary>消息方向：客户端请求、服务器回复、服务器推送。</summary>
    public enum ProtoType
    {
        CS,
        SC,
        DSC
    }
}
