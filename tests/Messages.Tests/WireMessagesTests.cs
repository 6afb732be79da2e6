using System;
using System.IO;
using com.telneria.link.messages.agent;
using com.telneria.link.messages.connector.request;
using com.telneria.link.messages.connector.signal;
using Google.ProtocolBuffers;
using Xunit;

namespace Telneria.Link.Messages.Tests
{
    public class WireMessagesTests
    {
        private static AgentMessage SignalRequestEnvelope()
        {
            return AgentMessage.CreateBuilder()
                .SetMessageId(42)
                .SetDataDocument(DataDocument.CreateBuilder()
                    .SetDestinationConnectionId("conn-1")
                    .SetTransaction(TransactionMessage.CreateBuilder()
                        .SetRequest(RequestMessage.CreateBuilder()
                            .SetRequestId(7)
                            .SetTimeoutNanos(2500000)
                            .SetSignalRequest(SignalRequestMessage.CreateBuilder()
                                .SetSignalId("tag-A")
                                .SetStartTime(-1000000000L)
                                .SetEndTime(1700000000000000000L)
                                .SetSampleLimit(1000)))))
                .Build();
        }

        [Fact]
        public void AgentMessageWithSignalRequestSurvivesBytes()
        {
            AgentMessage sent = SignalRequestEnvelope();

            AgentMessage received = AgentMessage.ParseFrom(sent.ToByteArray());

            Assert.Equal(sent, received);
            SignalRequestMessage request = received.DataDocument.Transaction.Request.SignalRequest;
            Assert.Equal("conn-1", received.DataDocument.DestinationConnectionId);
            Assert.Equal(7, received.DataDocument.Transaction.Request.RequestId);
            Assert.Equal("tag-A", request.SignalId);
            Assert.Equal(-1000000000L, request.StartTime);
            Assert.Equal(1000, request.SampleLimit);
            Assert.False(received.DataDocument.Transaction.HasCancellation);
        }

        [Fact]
        public void MissingRequiredFieldIsRefusedOnParse()
        {
            // No messageId on the envelope.
            byte[] noMessageId = AgentMessage.CreateBuilder()
                .SetServerInfo(ServerInfo.CreateBuilder().SetVersion("1"))
                .BuildPartial().ToByteArray();
            Assert.Throws<InvalidProtocolBufferException>(() => AgentMessage.ParseFrom(noMessageId));

            // A nested request without its requestId makes the whole envelope unparseable.
            RequestMessage noRequestId = RequestMessage.CreateBuilder()
                .SetSignalRequest(SignalRequestMessage.CreateBuilder().SetSignalId("tag-A"))
                .BuildPartial();
            byte[] nested = AgentMessage.CreateBuilder()
                .SetMessageId(1)
                .SetDataDocument(DataDocument.CreateBuilder()
                    .SetTransaction(TransactionMessage.CreateBuilder().SetRequest(noRequestId).BuildPartial())
                    .BuildPartial())
                .BuildPartial().ToByteArray();
            Assert.Throws<InvalidProtocolBufferException>(() => AgentMessage.ParseFrom(nested));

            // Build refuses the same message before it is ever sent.
            Assert.Throws<UninitializedMessageException>(() => AgentMessage.CreateBuilder().Build());
        }

        [Fact]
        public void UnknownFieldsSurviveRoundTrip()
        {
            byte[] known = SignalRequestEnvelope().ToByteArray();
            MemoryStream extra = new MemoryStream();
            CodedOutputStream output = CodedOutputStream.CreateInstance(extra);
            output.WriteInt64(99, null, -5);                 // varint
            output.WriteDouble(100, null, 2.5);              // fixed 64-bit
            output.WriteString(101, null, "from a newer peer"); // length-delimited
            output.Flush();
            byte[] withUnknown = new byte[known.Length + extra.Length];
            known.CopyTo(withUnknown, 0);
            extra.ToArray().CopyTo(withUnknown, known.Length);

            AgentMessage parsed = AgentMessage.ParseFrom(withUnknown);

            Assert.Equal(3, parsed.UnknownFields.FieldCount);
            Assert.Equal(withUnknown, parsed.ToByteArray());
            // Rebuilding the message through its builder keeps them too.
            Assert.Equal(withUnknown, parsed.ToBuilder().SetMessageId(42).Build().ToByteArray());

            // Inside a nested message, and an enum number the schema does not name.
            byte[] sample = SignalResponseMessage.Types.SampleData.CreateBuilder().SetTimestamp(5).Build().ToByteArray();
            MemoryStream more = new MemoryStream();
            more.Write(sample, 0, sample.Length);
            CodedOutputStream tail = CodedOutputStream.CreateInstance(more);
            tail.WriteEnum(6, null, 9, null);                // dataStatus = 9: neither GOOD nor BAD
            tail.Flush();
            SignalResponseMessage.Types.SampleData parsedSample =
                SignalResponseMessage.Types.SampleData.CreateBuilder().MergeFrom(more.ToArray()).Build();
            Assert.False(parsedSample.HasDataStatus);
            Assert.Equal(more.ToArray(), parsedSample.ToByteArray());
        }
    }
}
