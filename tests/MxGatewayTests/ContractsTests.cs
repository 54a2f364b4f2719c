/*
 * Round-trips generated protobuf messages of the gateway contracts through their binary form and
 * checks the file descriptors that describe them. Generated message classes compare by field
 * values, so Assert.Equal on a parsed copy shows that every field that was set survived
 * serialization.
 */
using Google.Protobuf;
using MxGateway.Contracts.Proto;
using MxGateway.Contracts.Proto.Galaxy;

namespace MxGatewayTests;

public class ContractsTests
{
    [Fact]
    public void CommandWithWriteSecured2BulkRoundTrips()
    {
        var bulk = new WriteSecured2BulkCommand { ServerHandle = 3 };
        bulk.Entries.Add(new WriteSecured2BulkEntry { ItemHandle = 4, CurrentUserId = 5, VerifierUserId = 6, Value = new MxValue { DataType = MxDataType.Double, DoubleValue = 1.25 } });
        var command = new MxCommand { Kind = MxCommandKind.WriteSecured2Bulk, WriteSecured2Bulk = bulk };

        var parsed = MxCommand.Parser.ParseFrom(command.ToByteArray());

        Assert.Equal(command, parsed);
        Assert.Equal(1.25, parsed.WriteSecured2Bulk.Entries[0].Value.DoubleValue);
        // Assert.Same passes only if the file descriptor's message list, at position 42, and the
        // class's own Descriptor are one instance.
        Assert.Same(MxaccessGatewayReflection.Descriptor.MessageTypes[42], WriteSecured2BulkCommand.Descriptor);
    }

    [Fact]
    public void HierarchyReplyWithAttributeRoundTrips()
    {
        var reply = new DiscoverHierarchyReply();
        // The collection initializer adds to Attributes, a repeated field that has no setter.
        reply.Objects.Add(new GalaxyObject { GobjectId = 1, TagName = "Tank1", Attributes = { new GalaxyAttribute { AttributeName = "Level", MxDataType = 6, IsHistorized = true } } });

        Assert.Equal(reply, DiscoverHierarchyReply.Parser.ParseFrom(reply.ToByteArray()));
        Assert.Equal("GalaxyAttribute", GalaxyAttribute.Descriptor.Name);
    }

    [Fact]
    public void DescriptorsLoadWithTheirMessagesAndServices()
    {
        var worker = MxaccessWorkerReflection.Descriptor;
        var envelope = new WorkerEnvelope { SessionId = "s", WorkerHeartbeat = new WorkerHeartbeat { State = WorkerState.Ready } };

        Assert.Equal("mxaccess_worker.proto", worker.Name);
        // The worker proto declares exactly 12 message types; adding or removing one changes this
        // count.
        Assert.Equal(12, worker.MessageTypes.Count);
        Assert.Equal(envelope, WorkerEnvelope.Parser.ParseFrom(envelope.ToByteArray()));
        // Each of the two gateway protos declares exactly one service, and Assert.Single fails
        // otherwise.
        Assert.Equal("MxAccessGateway", Assert.Single(MxaccessGatewayReflection.Descriptor.Services).Name);
        Assert.Equal("GalaxyRepository", Assert.Single(GalaxyRepositoryReflection.Descriptor.Services).Name);
    }
}
