using System;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 服务器推送(DSC)监听器：SCMessageGen 按 p_msgId / p_type 索引，TCP 收到推送时 NewReceive -> Merge -> Receive，
    /// 设置了超时回调时放进 TCP 的等待列表
    /// </summary>
    public interface DSCListener
    {
        uint p_msgId { get; }
        string p_typeName { get; }
        Type p_type { get; }
        ProtoBuf.IProtoObject NewReceive();
        void Receive(ProtoBuf.IProtoObject obj);
        int fastWaitId { get; set; }
        /// <summary>
        /// Real-time deadline set together with a timeout callback. It stays 0 until one is set.
        /// </summary>
        float _timeoutTime { get; }
        void Timeout();
    }
}
