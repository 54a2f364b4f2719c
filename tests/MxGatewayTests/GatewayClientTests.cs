/*
 * Drives the gateway client end to end against the StandInGateway fixture, whose single Client
 * serves every test in the class. Most tests open a session, register to get a server handle and
 * add items to get item handles. They then pass those handles to typed commands, bulk commands,
 * event streaming and hierarchy discovery. The alarm and repository calls go through the client
 * without a session. Failures are checked through the exception types and status codes the client
 * maps them to.
 */
using Google.Protobuf.WellKnownTypes;
using MxGateway.Client;
using MxGateway.Contracts.Proto;
using MxGateway.Contracts.Proto.Galaxy;

namespace MxGatewayTests;

/// <summary>
/// The primary constructor receives the shared fixture from xUnit, and Client reads it on each use.
/// </summary>
public class GatewayClientTests(StandInGateway gateway) : IClassFixture<StandInGateway>
{
    private MxGatewayClient Client => gateway.Client;

    [Fact]
    public async Task SessionClosesOnceAndHandsBackTheSameReply()
    {
        var session = await Client.OpenSessionAsync(new OpenSessionRequest { ClientSessionName = "tests" });

        // Four closes run at the same time and all get the very same reply object, so closing
        // happens once and later calls return the stored reply.
        var closes = await Task.WhenAll(Enumerable.Range(0, 4).Select(_ => session.CloseAsync()));
        var later = await session.CloseAsync();
        // Disposing after the close doesn't throw, and a further close still returns the stored
        // reply.
        await session.DisposeAsync();

        Assert.Equal(32, session.SessionId.Length);
        Assert.Equal(MxGatewayClientContractInfo.GatewayProtocolVersion, session.OpenSessionReply.GatewayProtocolVersion);
        Assert.All(closes, reply => Assert.Same(closes[0], reply));
        Assert.Same(closes[0], later);
        Assert.Equal(SessionState.Closed, later.FinalState);
        Assert.Same(closes[0], await session.CloseAsync());
    }

    [Fact]
    public async Task TypedCommandsReturnHandlesAndRaiseOnFailure()
    {
        // await using disposes the session when the test ends, even if an assertion fails.
        await using var session = await Client.OpenSessionAsync();
        var server = await session.RegisterAsync("tests");
        var item = await session.AddItemAsync(server, "Motor101.Speed");
        // AddItem2Async takes an extra string and returns a handle different from the first
        // item's.
        var item2 = await session.AddItem2Async(server, "Tank1.Level", "area=Area1");

        await session.AdviseAsync(server, item);
        await session.WriteAsync(server, item, 1500.0.ToMxValue(), 0);
        await session.Write2Async(server, item2, 40.0.ToMxValue(), DateTime.UtcNow.ToMxValue(), 0);
        await session.UnAdviseAsync(server, item);
        await session.RemoveItemAsync(server, item);

        Assert.NotEqual(item, item2);
        // The item was removed, so advising it fails with an MxGatewayException that carries the
        // HResult, one ConfigurationError status and the session id.
        var failure = await Assert.ThrowsAsync<MxGatewayException>(() => session.AdviseAsync(server, item));
        // unchecked is needed because the literal 0x80070057 is above int.MaxValue.
        Assert.Equal(unchecked((int)0x80070057), failure.HResult);
        Assert.Equal(MxStatusCategory.ConfigurationError, Assert.Single(failure.Statuses).Category);
        Assert.Equal(session.SessionId, failure.SessionId);
        await Assert.ThrowsAsync<MxGatewayException>(() => session.AddItemAsync(server + 100, "Motor101.Speed"));
    }

    [Fact]
    public async Task BulkCommandsAnswerPerItem()
    {
        await using var session = await Client.OpenSessionAsync();
        var server = await session.RegisterAsync("tests");

        var added = await session.AddItemBulkAsync(server, ["Motor101.Speed", "Tank1.Level"]);
        var handles = added.Select(result => result.ItemHandle).ToList();
        // Bulk calls answer per entry: the unknown handle 999 fails its own entry while the first
        // one succeeds.
        var advised = await session.AdviseItemBulkAsync(server, [handles[0], 999]);
        var written = await session.WriteBulkAsync(server, [new WriteBulkEntry { ItemHandle = handles[0], Value = 1.5.ToMxValue() }]);
        var written2 = await session.Write2BulkAsync(server, [new Write2BulkEntry { ItemHandle = handles[1], Value = 2.5.ToMxValue(), TimestampValue = DateTime.UtcNow.ToMxValue() }]);
        var secured = await session.WriteSecuredBulkAsync(server, [new WriteSecuredBulkEntry { ItemHandle = handles[0], Value = 3.5.ToMxValue(), CurrentUserId = 1, VerifierUserId = 2 }]);
        var secured2 = await session.WriteSecured2BulkAsync(server, [new WriteSecured2BulkEntry { ItemHandle = 999, Value = 4.5.ToMxValue() }]);
        // Each read gives the last value written: the secured write left 3.5 on the first item,
        // and Write2 left 2.5 on the second. The unknown tag fails only its own entry.
        var read = await session.ReadBulkAsync(server, ["Motor101.Speed", "Tank1.Level", "No.Such.Tag"], TimeSpan.FromSeconds(2));
        var unadvised = await session.UnAdviseItemBulkAsync(server, [handles[0]]);
        var removed = await session.RemoveItemBulkAsync(server, handles);
        var subscribed = await session.SubscribeBulkAsync(server, ["Tank1.Level"]);
        var unsubscribed = await session.UnsubscribeBulkAsync(server, [subscribed[0].ItemHandle]);

        Assert.All(added, result => Assert.True(result.WasSuccessful));
        Assert.Equal([true, false], advised.Select(result => result.WasSuccessful));
        Assert.True(written[0].WasSuccessful && written2[0].WasSuccessful && secured[0].WasSuccessful);
        Assert.False(secured2[0].WasSuccessful);
        Assert.Equal([3.5, 2.5], read.Take(2).Select(result => result.Value.DoubleValue));
        Assert.False(read[2].WasSuccessful);
        Assert.True(unadvised[0].WasSuccessful && removed.All(result => result.WasSuccessful));
        Assert.True(subscribed[0].WasSuccessful && unsubscribed[0].WasSuccessful);
    }

    [Fact]
    public async Task EventStreamReplaysAfterTheCursor()
    {
        await using var session = await Client.OpenSessionAsync();
        var server = await session.RegisterAsync("tests");
        var item = await session.AddItemAsync(server, "Tank1.Level");
        await session.AdviseAsync(server, item);
        await session.WriteAsync(server, item, 10.0.ToMxValue(), 0);
        await session.WriteAsync(server, item, 20.0.ToMxValue(), 0);

        // The 30-second token bounds the streams, which could otherwise wait for events that never
        // come.
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(30));
        // Cursor 0 replays from the start, so the first two events are the two writes, 10.0 then
        // 20.0, since the item was advised before them.
        var first = await session.StreamEventsAsync(0, timeout.Token).Take(2).ToListAsync(timeout.Token);
        // Passing the first event's WorkerSequence resumes after that event, so the next one is
        // the 20.0 write.
        var afterFirst = await session.StreamEventsAsync(first[0].WorkerSequence, timeout.Token).FirstAsync(timeout.Token);
        // InvokeAsync returns the raw reply with an InvalidRequest status instead of throwing;
        // EnsureProtocolSuccess is what turns that status into an exception.
        var raw = await session.InvokeAsync(new MxCommandRequest { SessionId = session.SessionId, Command = new MxCommand { Kind = MxCommandKind.Ping, Ping = new PingCommand() } });

        Assert.Equal([10.0, 20.0], first.Select(mxEvent => mxEvent.Value.DoubleValue));
        Assert.Equal(MxEventFamily.OnDataChange, first[0].Family);
        Assert.Equal(20.0, afterFirst.Value.DoubleValue);
        Assert.Equal(ProtocolStatusCode.InvalidRequest, raw.ProtocolStatus.Code);
        Assert.Throws<MxGatewayException>(() => raw.EnsureProtocolSuccess());
    }

    [Fact]
    public async Task AlarmsAcknowledgeAndStream()
    {
        var acknowledged = await Client.AcknowledgeAlarmAsync(new AcknowledgeAlarmRequest { AlarmFullReference = "Tank1.Level.HiAlarm", OperatorUser = "operator", Comment = "seen" });
        var unknown = await Client.AcknowledgeAlarmAsync(new AcknowledgeAlarmRequest { AlarmFullReference = "No.Such.Alarm" });
        // The alarm stream ends on its own, and its last message has SnapshotComplete set.
        var feed = await Client.StreamAlarmsAsync(new StreamAlarmsRequest { AlarmFilterPrefix = "Tank1" }).ToListAsync();

        Assert.True(acknowledged.Status.IsSuccess());
        Assert.False(unknown.Status.IsSuccess());
        Assert.Equal(AlarmConditionState.ActiveAcked, Assert.Single(feed, message => message.ActiveAlarm is not null).ActiveAlarm.CurrentState);
        Assert.True(feed[^1].SnapshotComplete);
    }

    [Fact]
    public async Task GalaxyRepositoryAppliesTheFilters()
    {
        await using var session = await Client.OpenSessionAsync();

        var connection = await Client.TestConnectionAsync();
        var lastDeploy = await Client.GetLastDeployTimeAsync();
        // After is one second before the last deploy, so exactly that deploy event comes back.
        var deploys = await Client.WatchDeployEventsAsync(new WatchDeployEventsRequest { After = Timestamp.FromDateTime(lastDeploy.LastDeployTime.ToDateTime().AddSeconds(-1)) }).ToListAsync();
        var all = await session.DiscoverHierarchyAsync();
        // RootTagName "area1" finds Area1, so the match ignores case; MaxDepth 1 gives the root
        // and its direct children, and with IncludeAttributes false their attribute lists are
        // empty.
        var underArea = await session.DiscoverHierarchyAsync(new DiscoverHierarchyOptions { RootTagName = "area1", MaxDepth = 1, IncludeAttributes = false });
        // All filters apply together and leave only Tank1, whose attribute is historized.
        var byFilters = await session.DiscoverHierarchyAsync(new DiscoverHierarchyOptions { CategoryIds = [10, 13], TemplateChainContains = ["$tank"], TagNameGlob = "T%1", HistorizedOnly = true });
        var alarmBearing = await session.DiscoverHierarchyAsync(new DiscoverHierarchyOptions { RootGobjectId = 1, MaxDepth = 0, AlarmBearingOnly = true });
        // A contained path of "Motor" selects the single object whose GobjectId is 3.
        var byContainedName = await session.DiscoverHierarchyAsync(new DiscoverHierarchyOptions { RootContainedPath = "Motor" });

        Assert.True(connection.Connected);
        Assert.Equal(lastDeploy.LastDeployTime, Assert.Single(deploys).DeployTime);
        Assert.Equal(5, all.Objects.Count);
        Assert.Equal(["Area1", "Motor101", "Tank1"], underArea.Objects.Select(o => o.TagName));
        Assert.All(underArea.Objects, o => Assert.Empty(o.Attributes));
        Assert.Equal("Tank1", Assert.Single(byFilters.Objects).TagName);
        Assert.True(Assert.Single(byFilters.Objects).Attributes[0].IsHistorized);
        Assert.Empty(alarmBearing.Objects);
        Assert.Equal(3, Assert.Single(byContainedName.Objects).GobjectId);
    }

    [Fact]
    public async Task FailuresOfTheCallsAreMapped()
    {
        // Creating the stream doesn't throw; the NotFound error appears only when ToListAsync
        // enumerates it inside the assertion.
        var unknownSession = Client.StreamEventsAsync(new StreamEventsRequest { SessionId = "none" });
        using var cancelled = new CancellationTokenSource();
        cancelled.Cancel();

        var notFound = await Assert.ThrowsAsync<MxGatewayException>(async () => await unknownSession.ToListAsync());
        Assert.Equal(Grpc.Core.StatusCode.NotFound, notFound.StatusCode);
        // A token cancelled beforehand ends the call with OperationCanceledException or a subclass
        // of it.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => Client.TestConnectionAsync(cancelled.Token));
        var closed = await Client.InvokeAsync(new MxCommandRequest { SessionId = "none", Command = new MxCommand() });
        // For an unknown session, EnsureProtocolSuccess throws the session-specific exception
        // type.
        Assert.Throws<MxGatewaySessionException>(() => closed.EnsureProtocolSuccess());
    }
}
