/*
 * Checks that a CSReqFight, including its nested Type enum value, survives a protobuf-net round
 * trip through a memory stream with its fight type and version intact.
 */
using System.IO;
using msgmodel;
using Xunit;

namespace Game.Tests
{
    public class MessageTests
    {
        // 消息类的 protobuf 契约（含 ProtoEnum Value）在所用的 protobuf-net 下能往返
        [Fact]
        public void RequestWithEnumSurvivesTheWire()
        {
            var sent = new CSReqFight { fight_type = CSReqFight.Type.TeamMode, version = 60 };
            var stream = new MemoryStream();
            ProtoBuf.Serializer.Serialize(stream, sent);
            stream.Position = 0;
            var got = ProtoBuf.Serializer.Deserialize<CSReqFight>(stream);
            Assert.Equal(CSReqFight.Type.TeamMode, got.fight_type);
            Assert.Equal(60, got.version);
        }
    }
}
