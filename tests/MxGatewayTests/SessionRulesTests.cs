/*
 * Runs a real MxGatewaySession against a fake transport put into the client's private fields. The
 * tests cover how replies without a payload are handled, how read timeouts are clamped and which
 * Galaxy filter fields reach the request. They also check which exception each protocol failure or
 * MXAccess failure raises. Every request is kept in order, so tests read the last one or two
 * entries to see what the session actually sent.
 */
using System.Reflection;
using Grpc.Core;
using MxGateway.Client;
using MxGateway.Contracts.Proto;
using MxGateway.Contracts.Proto.Galaxy;

namespace MxGatewayTests;

/// <summary>
/// The session's rules, seen through a client whose transports record each request and answer
/// with a reply the test sets.
/// </summary>
public class SessionRulesTests
{
    /// <summary>
    /// Serves both transport interfaces, so one instance can take the place of both client fields.
    /// Reply is a public field that each test overwrites, and calls these tests never make throw
    /// NotSupportedException so that a stray call fails loudly.
    /// </summary>
    private sealed class RecordingTransport : IMxGatewayClientTransport, IGalaxyRepositoryClientTransport
    {
        public MxCommandReply Reply = new() { ProtocolStatus = new ProtocolStatus { Code = ProtocolStatusCode.Ok } };
        public readonly List<object> Requests = [];
        public MxGatewayClientOptions Options { get; } = new() { Endpoint = new Uri("http://127.0.0.1:1") };
        /// <summary>
        /// Both raw clients are null, because the session paths under test only call the typed
        /// methods below.
        /// </summary>
        MxAccessGateway.MxAccessGatewayClient IMxGatewayClientTransport.RawClient => null!;
        GalaxyRepository.GalaxyRepositoryClient IGalaxyRepositoryClientTransport.RawClient => null!;

        /// <summary>
        /// Stores the request before answering with a task that has already completed, so callers
        /// never wait and the list keeps call order.
        /// </summary>
        private Task<T> Record<T>(object request, T reply)
        {
            Requests.Add(request);
            return Task.FromResult(reply);
        }

        /// <summary>
        /// Always opens session "s1" with an Ok status, and the timeout test checks that id on
        /// later commands.
        /// </summary>
        public Task<OpenSessionReply> OpenSessionAsync(OpenSessionRequest request, CallOptions callOptions)
            => Record(request, new OpenSessionReply { SessionId = "s1", ProtocolStatus = new ProtocolStatus { Code = ProtocolStatusCode.Ok } });
        public Task<CloseSessionReply> CloseSessionAsync(CloseSessionRequest request, CallOptions callOptions) => Record(request, new CloseSessionReply());
        public Task<MxCommandReply> InvokeAsync(MxCommandRequest request, CallOptions callOptions) => Record(request, Reply);
        public IAsyncEnumerable<MxEvent> StreamEventsAsync(StreamEventsRequest request, CallOptions callOptions) => throw new NotSupportedException();
        public Task<AcknowledgeAlarmReply> AcknowledgeAlarmAsync(AcknowledgeAlarmRequest request, CallOptions callOptions) => throw new NotSupportedException();
        public IAsyncEnumerable<AlarmFeedMessage> StreamAlarmsAsync(StreamAlarmsRequest request, CallOptions callOptions) => throw new NotSupportedException();
        public Task<TestConnectionReply> TestConnectionAsync(TestConnectionRequest request, CallOptions callOptions) => throw new NotSupportedException();
        public Task<GetLastDeployTimeReply> GetLastDeployTimeAsync(GetLastDeployTimeRequest request, CallOptions callOptions) => throw new NotSupportedException();
        public Task<DiscoverHierarchyReply> DiscoverHierarchyAsync(DiscoverHierarchyRequest request, CallOptions callOptions) => Record(request, new DiscoverHierarchyReply());
        public IAsyncEnumerable<DeployEvent> WatchDeployEventsAsync(WatchDeployEventsRequest request, CallOptions callOptions) => throw new NotSupportedException();
    }

    private readonly RecordingTransport _transport = new();
    private readonly MxGatewaySession _session;

    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own transport, request list
    /// and session.
    /// </summary>
    public SessionRulesTests()
    {
        var client = new MxGatewayClient(_transport.Options);
        foreach (var name in new[] { "_gateway", "_galaxy" })
        {
            // Writes the recording transport into the private fields "_gateway" and "_galaxy" by
            // name; if either field is renamed, GetField returns null and every test fails here
            // with a NullReferenceException.
            typeof(MxGatewayClient).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.SetValue(client, _transport);
        }
        // A constructor cannot await, so it blocks instead; this cannot deadlock because the
        // transport returns tasks that have already completed.
        _session = client.OpenSessionAsync().GetAwaiter().GetResult();
    }

    [Fact]
    public async Task SuccessWithoutPayloadIsAnError()
    {
        // The default Reply is Ok but has no command payload, so RegisterAsync is expected to
        // throw an error naming the missing 'register' payload.
        var error = await Assert.ThrowsAsync<MxGatewayException>(() => _session.RegisterAsync("tests"));

        Assert.Contains("'register' payload", error.Message);
        // The same empty reply makes AddItemBulkAsync return an empty result instead of throwing.
        Assert.Empty(await _session.AddItemBulkAsync(1, ["a"]));
    }

    [Theory]
    [InlineData(-5.0, 0u)]
    [InlineData(2.5, 2500u)]
    [InlineData(double.MaxValue, uint.MaxValue)]
    public async Task ReadBulkClampsTheTimeout(double seconds, uint expected)
    {
        // TimeSpan.FromSeconds(double.MaxValue) would overflow, so that case uses
        // TimeSpan.MaxValue instead. The expected results are: -5 s is clamped to 0 ms, 2.5 s
        // becomes 2500 ms, and TimeSpan.MaxValue is clamped to uint.MaxValue.
        var timeout = seconds == double.MaxValue ? TimeSpan.MaxValue : TimeSpan.FromSeconds(seconds);

        await _session.ReadBulkAsync(1, ["a"], timeout);

        var request = (MxCommandRequest)_transport.Requests[^1];
        Assert.Equal(expected, request.Command.ReadBulk.TimeoutMs);
        Assert.Equal("s1", request.SessionId);
        // Each command is expected to carry the opened session id and a correlation id of 32
        // characters.
        Assert.Equal(32, request.ClientCorrelationId.Length);
    }

    [Fact]
    public async Task GalaxyFiltersReachTheRequest()
    {
        await _session.DiscoverHierarchyAsync(new DiscoverHierarchyOptions { RootTagName = "Area1", MaxDepth = 2, CategoryIds = [10], TemplateChainContains = ["$Alarm"], HistorizedOnly = true });
        await _session.DiscoverHierarchyAsync();

        // The requests are recorded in call order, so [^2] is the filtered call and [^1] is the
        // call made with no options.
        var filtered = (DiscoverHierarchyRequest)_transport.Requests[^2];
        var unfiltered = (DiscoverHierarchyRequest)_transport.Requests[^1];
        Assert.Equal("Area1", filtered.RootTagName);
        Assert.Equal(2, filtered.MaxDepth);
        Assert.Equal([10], filtered.CategoryIds);
        Assert.Equal(["$Alarm"], filtered.TemplateChainContains);
        Assert.True(filtered.HistorizedOnly);
        // Options left unset must leave the optional proto fields absent (Has* is false) rather
        // than sending default values.
        Assert.False(filtered.HasRootGobjectId || filtered.HasTagNameGlob || filtered.HasIncludeAttributes);
        Assert.False(unfiltered.HasRootTagName || unfiltered.HasMaxDepth);
    }

    [Theory]
    [InlineData(ProtocolStatusCode.SessionNotFound, typeof(MxGatewaySessionException))]
    [InlineData(ProtocolStatusCode.WorkerUnavailable, typeof(MxGatewayWorkerException))]
    [InlineData(ProtocolStatusCode.Unspecified, typeof(MxGatewayException))]
    public async Task ProtocolFailuresRaiseByCode(ProtocolStatusCode code, Type expected)
    {
        // Only the protocol status code changes between cases; the correlation id "c1" must be
        // copied onto the exception.
        _transport.Reply = new MxCommandReply { SessionId = "s1", CorrelationId = "c1", ProtocolStatus = new ProtocolStatus { Code = code } };

        // ThrowsAnyAsync accepts any subtype, and IsType then pins the exact one: SessionNotFound
        // and WorkerUnavailable map to their own types, while Unspecified falls back to the base
        // MxGatewayException.
        var error = await Assert.ThrowsAnyAsync<MxGatewayException>(() => _session.AdviseAsync(1, 2));

        Assert.IsType(expected, error);
        Assert.Equal(code, error.ProtocolStatus!.Code);
        Assert.Equal("c1", error.CorrelationId);
        Assert.NotNull(error.Statuses);
    }

    [Fact]
    public async Task MxAccessFailuresRaiseWithTheirSummary()
    {
        var ok = new ProtocolStatus { Code = ProtocolStatusCode.Ok };
        // Success is 1 but the category is Warning, which still counts as a failure. Diagnostic
        // text that is only whitespace is expected to read "no diagnostic text" in the summary.
        var failed = new MxStatusProxy { Success = 1, Category = MxStatusCategory.Warning, DetectedBy = MxStatusSource.RespondingLmx, Detail = 7, DiagnosticText = " " };
        _transport.Reply = new MxCommandReply { ProtocolStatus = ok, Statuses = { failed } };
        var byStatus = await Assert.ThrowsAsync<MxGatewayException>(() => _session.AdviseAsync(1, 2));
        // A negative HRESULT fails the command even when there are no statuses, and the
        // exception's HResult keeps the value -1.
        _transport.Reply = new MxCommandReply { ProtocolStatus = ok, Hresult = -1 };
        var byHResult = await Assert.ThrowsAsync<MxGatewayException>(() => _session.AdviseAsync(1, 2));
        // An HRESULT of 1 together with a status that has flag 1 and category Ok is accepted, so
        // this AdviseAsync call must not throw.
        _transport.Reply = new MxCommandReply { ProtocolStatus = ok, Hresult = 1, Statuses = { new MxStatusProxy { Success = 1, Category = MxStatusCategory.Ok } } };

        await _session.AdviseAsync(1, 2);
        Assert.Contains("Warning by RespondingLmx; detail=7; no diagnostic text", byStatus.Message);
        Assert.Same(failed, Assert.Single(byStatus.Statuses));
        Assert.Equal(-1, byHResult.HResult);
    }
}
