/*
 * MxGatewayClient opens one gRPC channel to the configured endpoint and builds two transports on
 * it, one for the MXAccess gateway service and one for the galaxy repository service. Each public
 * method gives a transport a CallOptions carrying only the caller's CancellationToken. Unary calls
 * pass through CallAsync and server streams through MapErrors, so an RpcException raised while
 * awaiting a reply or moving to the next stream item is rethrown as whatever
 * RpcExceptionMapper.Map returns. The transports turn generated calls into Tasks via ResponseAsync
 * and into async sequences via GrpcStreams.ReadAllAsync, which disposes the streaming call when
 * enumeration stops. Disposing the client disposes the channel that both transports share.
 */
using Grpc.Core;
using Grpc.Net.Client;
using MxGateway.Contracts.Proto;
using MxGateway.Contracts.Proto.Galaxy;

namespace MxGateway.Client;

/// <summary>
/// Wraps the generated gateway client so each call takes explicit CallOptions, with streams exposed
/// as async sequences.
/// </summary>
internal interface IMxGatewayClientTransport
{
    MxGatewayClientOptions Options { get; }
    MxAccessGateway.MxAccessGatewayClient RawClient { get; }
    Task<OpenSessionReply> OpenSessionAsync(OpenSessionRequest request, CallOptions callOptions);
    Task<CloseSessionReply> CloseSessionAsync(CloseSessionRequest request, CallOptions callOptions);
    Task<MxCommandReply> InvokeAsync(MxCommandRequest request, CallOptions callOptions);
    IAsyncEnumerable<MxEvent> StreamEventsAsync(StreamEventsRequest request, CallOptions callOptions);
    Task<AcknowledgeAlarmReply> AcknowledgeAlarmAsync(AcknowledgeAlarmRequest request, CallOptions callOptions);
    IAsyncEnumerable<AlarmFeedMessage> StreamAlarmsAsync(StreamAlarmsRequest request, CallOptions callOptions);
}

/// <summary>
/// Same wrapping for the repository service that reports connection, deploy time, hierarchy and
/// deploy events.
/// </summary>
internal interface IGalaxyRepositoryClientTransport
{
    MxGatewayClientOptions Options { get; }
    GalaxyRepository.GalaxyRepositoryClient RawClient { get; }
    Task<TestConnectionReply> TestConnectionAsync(TestConnectionRequest request, CallOptions callOptions);
    Task<GetLastDeployTimeReply> GetLastDeployTimeAsync(GetLastDeployTimeRequest request, CallOptions callOptions);
    Task<DiscoverHierarchyReply> DiscoverHierarchyAsync(DiscoverHierarchyRequest request, CallOptions callOptions);
    IAsyncEnumerable<DeployEvent> WatchDeployEventsAsync(WatchDeployEventsRequest request, CallOptions callOptions);
}

/// <summary>
/// Where the client finds the gateway.
/// </summary>
public sealed class MxGatewayClientOptions
{
    /// <summary>The gateway's address, for example <c>http://127.0.0.1:5000</c>.</summary>
    public required Uri Endpoint { get; init; }
}

/// <summary>
/// Client of the MXAccess gateway and its galaxy repository over one gRPC channel. Every
/// RpcException leaves it through <see cref="RpcExceptionMapper"/>.
/// </summary>
public sealed class MxGatewayClient : IDisposable
{
    /// <summary>
    /// The only resource the client owns and disposes; both generated clients are built on it, so
    /// they share its connection.
    /// </summary>
    private readonly GrpcChannel _channel;
    private readonly IMxGatewayClientTransport _gateway;
    private readonly IGalaxyRepositoryClientTransport _galaxy;

    public MxGatewayClient(MxGatewayClientOptions options)
    {
        ArgumentNullException.ThrowIfNull(options);
        _channel = GrpcChannel.ForAddress(options.Endpoint);
        _gateway = new GrpcMxGatewayClientTransport(options, new MxAccessGateway.MxAccessGatewayClient(_channel));
        _galaxy = new GrpcGalaxyRepositoryClientTransport(options, new GalaxyRepository.GalaxyRepositoryClient(_channel));
    }

    /// <summary>
    /// Both transports were given the same options instance, so reading it from the gateway
    /// transport gives the same object as the galaxy one.
    /// </summary>
    public MxGatewayClientOptions Options => _gateway.Options;

    /// <summary>
    /// Opens a gateway session; a reply whose protocol status is not Ok raises, as a command reply does.
    /// </summary>
    public async Task<MxGatewaySession> OpenSessionAsync(OpenSessionRequest? request = null, CancellationToken cancellationToken = default)
    {
        // A null request is replaced by a default OpenSessionRequest, but the correlation id on
        // the next line is still read from the original argument, so it is null in that case.
        var reply = await CallAsync(options => _gateway.OpenSessionAsync(request ?? new OpenSessionRequest(), options), cancellationToken).ConfigureAwait(false);
        // Runs only after CallAsync returns, so a transport failure has already been rethrown as
        // the mapped exception and never reaches this check.
        MxCommandReplyExtensions.EnsureProtocolStatus(reply.ProtocolStatus, reply.SessionId, request?.ClientCorrelationId, null, []);
        return new MxGatewaySession(this, reply);
    }

    public Task<CloseSessionReply> CloseSessionRawAsync(CloseSessionRequest request, CancellationToken cancellationToken = default)
        => CallAsync(options => _gateway.CloseSessionAsync(request, options), cancellationToken);

    public Task<MxCommandReply> InvokeAsync(MxCommandRequest request, CancellationToken cancellationToken = default)
        => CallAsync(options => _gateway.InvokeAsync(request, options), cancellationToken);

    /// <summary>
    /// The token goes into CallOptions, where it cancels the gRPC call, and into MapErrors, which
    /// passes it to the enumerator and to the mapper with any RpcException.
    /// </summary>
    public IAsyncEnumerable<MxEvent> StreamEventsAsync(StreamEventsRequest request, CancellationToken cancellationToken = default)
        => MapErrors(_gateway.StreamEventsAsync(request, new CallOptions(cancellationToken: cancellationToken)), cancellationToken);

    public Task<AcknowledgeAlarmReply> AcknowledgeAlarmAsync(AcknowledgeAlarmRequest request, CancellationToken cancellationToken = default)
        => CallAsync(options => _gateway.AcknowledgeAlarmAsync(request, options), cancellationToken);

    public IAsyncEnumerable<AlarmFeedMessage> StreamAlarmsAsync(StreamAlarmsRequest request, CancellationToken cancellationToken = default)
        => MapErrors(_gateway.StreamAlarmsAsync(request, new CallOptions(cancellationToken: cancellationToken)), cancellationToken);

    public Task<TestConnectionReply> TestConnectionAsync(CancellationToken cancellationToken = default)
        => CallAsync(options => _galaxy.TestConnectionAsync(new TestConnectionRequest(), options), cancellationToken);

    public Task<GetLastDeployTimeReply> GetLastDeployTimeAsync(CancellationToken cancellationToken = default)
        => CallAsync(options => _galaxy.GetLastDeployTimeAsync(new GetLastDeployTimeRequest(), options), cancellationToken);

    public Task<DiscoverHierarchyReply> DiscoverHierarchyAsync(DiscoverHierarchyRequest request, CancellationToken cancellationToken = default)
        => CallAsync(options => _galaxy.DiscoverHierarchyAsync(request, options), cancellationToken);

    public IAsyncEnumerable<DeployEvent> WatchDeployEventsAsync(WatchDeployEventsRequest request, CancellationToken cancellationToken = default)
        => MapErrors(_galaxy.WatchDeployEventsAsync(request, new CallOptions(cancellationToken: cancellationToken)), cancellationToken);

    public void Dispose() => _channel.Dispose();

    /// <summary>
    /// Every unary method builds its CallOptions here from the token alone, so no deadline or
    /// headers are set; only RpcException is replaced, and other exceptions pass through unchanged.
    /// </summary>
    private static async Task<T> CallAsync<T>(Func<CallOptions, Task<T>> call, CancellationToken cancellationToken)
    {
        try
        {
            return await call(new CallOptions(cancellationToken: cancellationToken)).ConfigureAwait(false);
        }
        catch (RpcException exception)
        {
            throw RpcExceptionMapper.Map(exception, cancellationToken);
        }
    }

    /// <summary>
    /// The streaming counterpart of CallAsync: it forwards each item unchanged and maps only the
    /// RpcExceptions thrown while advancing.
    /// </summary>
    private static async IAsyncEnumerable<T> MapErrors<T>(IAsyncEnumerable<T> stream, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // await using disposes the inner enumerator when the caller stops early or an exception
        // escapes, which lets GrpcStreams dispose the underlying call.
        await using var enumerator = stream.GetAsyncEnumerator(cancellationToken);
        while (true)
        {
            bool next;
            // C# forbids yield return inside a try that has a catch, so only MoveNextAsync is
            // guarded and the item is yielded outside the try.
            try
            {
                next = await enumerator.MoveNextAsync().ConfigureAwait(false);
            }
            catch (RpcException exception)
            {
                throw RpcExceptionMapper.Map(exception, cancellationToken);
            }

            // False means the inner sequence completed, which for a gRPC stream is the server
            // ending it normally.
            if (!next)
            {
                yield break;
            }

            yield return enumerator.Current;
        }
    }
}

/// <summary>
/// Unary methods return only ResponseAsync, so the response headers and trailers of the generated
/// call are not passed on to callers.
/// </summary>
internal sealed class GrpcMxGatewayClientTransport(MxGatewayClientOptions options, MxAccessGateway.MxAccessGatewayClient rawClient) : IMxGatewayClientTransport
{
    public MxGatewayClientOptions Options { get; } = options;
    public MxAccessGateway.MxAccessGatewayClient RawClient { get; } = rawClient;

    public Task<OpenSessionReply> OpenSessionAsync(OpenSessionRequest request, CallOptions callOptions)
        => RawClient.OpenSessionAsync(request, callOptions).ResponseAsync;

    public Task<CloseSessionReply> CloseSessionAsync(CloseSessionRequest request, CallOptions callOptions)
        => RawClient.CloseSessionAsync(request, callOptions).ResponseAsync;

    public Task<MxCommandReply> InvokeAsync(MxCommandRequest request, CallOptions callOptions)
        => RawClient.InvokeAsync(request, callOptions).ResponseAsync;

    /// <summary>
    /// The same token that cancels the call also stops the read loop, so cancelling ends the
    /// sequence with an exception, not a silent stop.
    /// </summary>
    public IAsyncEnumerable<MxEvent> StreamEventsAsync(StreamEventsRequest request, CallOptions callOptions)
        => GrpcStreams.ReadAllAsync(RawClient.StreamEvents(request, callOptions), callOptions.CancellationToken);

    public Task<AcknowledgeAlarmReply> AcknowledgeAlarmAsync(AcknowledgeAlarmRequest request, CallOptions callOptions)
        => RawClient.AcknowledgeAlarmAsync(request, callOptions).ResponseAsync;

    public IAsyncEnumerable<AlarmFeedMessage> StreamAlarmsAsync(StreamAlarmsRequest request, CallOptions callOptions)
        => GrpcStreams.ReadAllAsync(RawClient.StreamAlarms(request, callOptions), callOptions.CancellationToken);
}

/// <summary>
/// Follows the same pattern as the gateway transport: unary calls expose ResponseAsync and the
/// deploy-event stream goes through GrpcStreams.
/// </summary>
internal sealed class GrpcGalaxyRepositoryClientTransport(MxGatewayClientOptions options, GalaxyRepository.GalaxyRepositoryClient rawClient) : IGalaxyRepositoryClientTransport
{
    public MxGatewayClientOptions Options { get; } = options;
    public GalaxyRepository.GalaxyRepositoryClient RawClient { get; } = rawClient;

    public Task<TestConnectionReply> TestConnectionAsync(TestConnectionRequest request, CallOptions callOptions)
        => RawClient.TestConnectionAsync(request, callOptions).ResponseAsync;

    public Task<GetLastDeployTimeReply> GetLastDeployTimeAsync(GetLastDeployTimeRequest request, CallOptions callOptions)
        => RawClient.GetLastDeployTimeAsync(request, callOptions).ResponseAsync;

    public Task<DiscoverHierarchyReply> DiscoverHierarchyAsync(DiscoverHierarchyRequest request, CallOptions callOptions)
        => RawClient.DiscoverHierarchyAsync(request, callOptions).ResponseAsync;

    public IAsyncEnumerable<DeployEvent> WatchDeployEventsAsync(WatchDeployEventsRequest request, CallOptions callOptions)
        => GrpcStreams.ReadAllAsync(RawClient.WatchDeployEvents(request, callOptions), callOptions.CancellationToken);
}

internal static class GrpcStreams
{
    /// <summary>
    /// The server stream as an async sequence; the call is disposed when the sequence ends or is abandoned.
    /// </summary>
    public static async IAsyncEnumerable<T> ReadAllAsync<T>(AsyncServerStreamingCall<T> call, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // An async iterator body starts on the first MoveNextAsync, so this using applies only
        // once enumeration has begun; after that, completion, an exception or early disposal of
        // the enumerator all dispose the call.
        using (call)
        {
            // Grpc.Core's ReadAllAsync yields messages until the server completes the stream and
            // throws RpcException on a failed or cancelled call, which MapErrors then maps.
            await foreach (var item in call.ResponseStream.ReadAllAsync(cancellationToken).ConfigureAwait(false))
            {
                yield return item;
            }
        }
    }
}
