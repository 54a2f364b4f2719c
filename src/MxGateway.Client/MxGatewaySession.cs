using Grpc.Core;
using MxGateway.Contracts.Proto;
using MxGateway.Contracts.Proto.Galaxy;

namespace MxGateway.Client;

/// <summary>
/// Client-side handle for one gateway session. Commands made through the typed helpers carry this
/// session's id. The session is closed at most once, and the cached close reply is handed back to
/// every later caller.
/// </summary>
public sealed class MxGatewaySession : IAsyncDisposable
{
    private readonly MxGatewayClient _client;
    /// <summary>
    /// Serializes close attempts so that only one close RPC is ever in flight. It is disposed in
    /// DisposeAsync, and only once no CloseAsync call still holds or awaits it.
    /// </summary>
    private readonly SemaphoreSlim _closeLock = new(1, 1);
    /// <summary>
    /// Guards _activeCloseCount and _closeLockDisposed together. A close can then never enter after
    /// disposal has begun, and disposal never frees the semaphore under a running close.
    /// </summary>
    private readonly object _disposeGate = new();
    /// <summary>
    /// Set only after a close RPC succeeds. If the RPC throws, it stays null, so a later CloseAsync
    /// tries again.
    /// </summary>
    private CloseSessionReply? _closeReply;
    /// <summary>
    /// Counts the CloseAsync calls between entry and exit. DisposeAsync waits for this to drop to
    /// zero before disposing _closeLock.
    /// </summary>
    private int _activeCloseCount;
    private bool _closeLockDisposed;

    internal MxGatewaySession(MxGatewayClient client, OpenSessionReply openSessionReply)
    {
        _client = client ?? throw new ArgumentNullException(nameof(client));
        OpenSessionReply = openSessionReply ?? throw new ArgumentNullException(nameof(openSessionReply));
    }

    public string SessionId => OpenSessionReply.SessionId;

    public OpenSessionReply OpenSessionReply { get; }

    /// <summary>
    /// Idempotent close. Concurrent callers queue on _closeLock, and the first one to succeed
    /// stores the reply that the rest receive. Cancellation while waiting or during the RPC leaves
    /// the session unclosed.
    /// </summary>
    public async Task<CloseSessionReply> CloseAsync(CancellationToken cancellationToken = default)
    {
        // Fast path without any locking, for a session that is already closed. A null here is not
        // final, so the check is repeated under the lock.
        if (_closeReply is not null)
        {
            return _closeReply;
        }

        // Registers this call before touching _closeLock. DisposeAsync sets _closeLockDisposed
        // only while the count is zero, so once this increment has happened the semaphore cannot
        // be disposed under us.
        lock (_disposeGate)
        {
            // Once disposal has started, a new close attempt fails here instead of waiting on a
            // semaphore that is about to be disposed.
            ObjectDisposedException.ThrowIf(_closeLockDisposed, this);
            _activeCloseCount++;
        }

        try
        {
            await _closeLock.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                // Another caller may have finished the close while this one was waiting for the lock.
                // Returning its reply avoids a second close RPC.
                if (_closeReply is not null)
                {
                    return _closeReply;
                }

                _closeReply = await _client.CloseSessionRawAsync(
                    new CloseSessionRequest { SessionId = SessionId },
                    cancellationToken).ConfigureAwait(false);

                return _closeReply;
            }
            finally
            {
                // Released in finally so that a failed or cancelled RPC does not leave later close
                // attempts blocked forever.
                _closeLock.Release();
            }
        }
        finally
        {
            // Decremented in the outer finally, so the count stays balanced even when WaitAsync
            // itself throws on cancellation.
            lock (_disposeGate)
            {
                _activeCloseCount--;
            }
        }
    }

    /// <summary>
    /// Registers a channel with the MXAccess worker and returns the worker server handle.
    /// </summary>
    /// <param name="clientName">Human-readable name for the MXAccess client.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    /// <returns>The MXAccess server handle returned by the COM worker.</returns>
    public async Task<int> RegisterAsync(string clientName, CancellationToken cancellationToken = default)
    {
        var reply = await RegisterRawAsync(clientName, cancellationToken).ConfigureAwait(false);

        // Protocol success is checked before MXAccess success, and only then is the payload read.
        // A reply that passes both checks but lacks a payload is reported as an error, not read as
        // handle 0.
        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        return (reply.Register ?? throw CreateMissingPayloadException(reply, "register")).ServerHandle;
    }

    public Task<MxCommandReply> RegisterRawAsync(string clientName, CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(clientName);

        return InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.Register,
            Register = new RegisterCommand
            {
                ClientName = clientName
            }
        }, cancellationToken);
    }

    /// <summary>
    /// Adds an MXAccess item definition and returns its worker-side item handle.
    /// </summary>
    /// <param name="serverHandle">MXAccess server handle returned by <see cref="RegisterAsync"/>.</param>
    /// <param name="itemDefinition">MXAccess item definition, for example <c>Motor101.Speed</c>.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    /// <returns>The MXAccess item handle returned by the COM worker.</returns>
    public async Task<int> AddItemAsync(int serverHandle, string itemDefinition, CancellationToken cancellationToken = default)
    {
        var reply = await AddItemRawAsync(serverHandle, itemDefinition, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        return (reply.AddItem ?? throw CreateMissingPayloadException(reply, "add_item")).ItemHandle;
    }

    public Task<MxCommandReply> AddItemRawAsync(int serverHandle, string itemDefinition, CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(itemDefinition);

        return InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.AddItem,
            AddItem = new AddItemCommand
            {
                ServerHandle = serverHandle,
                ItemDefinition = itemDefinition
            }
        }, cancellationToken);
    }

    /// <summary>
    /// Adds an MXAccess item definition with a pipe-delimited metadata context and returns its worker-side item handle.
    /// </summary>
    /// <param name="serverHandle">MXAccess server handle returned by <see cref="RegisterAsync"/>.</param>
    /// <param name="itemDefinition">MXAccess item definition, for example <c>Motor101.Speed</c>.</param>
    /// <param name="itemContext">Pipe-delimited metadata context forwarded to the MXAccess <c>AddItem2</c> call.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    /// <returns>The MXAccess item handle returned by the COM worker.</returns>
    public async Task<int> AddItem2Async(
        int serverHandle,
        string itemDefinition,
        string itemContext,
        CancellationToken cancellationToken = default)
    {
        var reply = await AddItem2RawAsync(
                serverHandle,
                itemDefinition,
                itemContext,
                cancellationToken)
            .ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        return (reply.AddItem2 ?? throw CreateMissingPayloadException(reply, "add_item2")).ItemHandle;
    }

    public Task<MxCommandReply> AddItem2RawAsync(
        int serverHandle,
        string itemDefinition,
        string itemContext,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(itemDefinition);

        return InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.AddItem2,
            AddItem2 = new AddItem2Command
            {
                ServerHandle = serverHandle,
                ItemDefinition = itemDefinition,
                ItemContext = itemContext ?? string.Empty
            }
        }, cancellationToken);
    }

    /// <summary>
    /// Starts advisory/supervisory updates for an MXAccess item.
    /// </summary>
    /// <param name="serverHandle">MXAccess server handle returned by <see cref="RegisterAsync"/>.</param>
    /// <param name="itemHandle">MXAccess item handle returned by <see cref="AddItemAsync"/>.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    public async Task AdviseAsync(int serverHandle, int itemHandle, CancellationToken cancellationToken = default)
    {
        var reply = await AdviseRawAsync(serverHandle, itemHandle, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
    }

    public Task<MxCommandReply> AdviseRawAsync(int serverHandle, int itemHandle, CancellationToken cancellationToken = default)
    {
        return InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.Advise,
            Advise = new AdviseCommand
            {
                ServerHandle = serverHandle,
                ItemHandle = itemHandle
            }
        }, cancellationToken);
    }

    /// <summary>
    /// Stops advisory/supervisory updates for an MXAccess item.
    /// </summary>
    /// <param name="serverHandle">MXAccess server handle returned by <see cref="RegisterAsync"/>.</param>
    /// <param name="itemHandle">MXAccess item handle returned by <see cref="AddItemAsync"/>.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    public async Task UnAdviseAsync(int serverHandle, int itemHandle, CancellationToken cancellationToken = default)
    {
        var reply = await UnAdviseRawAsync(serverHandle, itemHandle, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
    }

    public Task<MxCommandReply> UnAdviseRawAsync(int serverHandle, int itemHandle, CancellationToken cancellationToken = default)
    {
        return InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.UnAdvise,
            UnAdvise = new UnAdviseCommand
            {
                ServerHandle = serverHandle,
                ItemHandle = itemHandle
            }
        }, cancellationToken);
    }

    /// <summary>
    /// Removes an MXAccess item from its parent channel.
    /// </summary>
    /// <param name="serverHandle">MXAccess server handle returned by <see cref="RegisterAsync"/>.</param>
    /// <param name="itemHandle">MXAccess item handle returned by <see cref="AddItemAsync"/>.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    public async Task RemoveItemAsync(int serverHandle, int itemHandle, CancellationToken cancellationToken = default)
    {
        var reply = await RemoveItemRawAsync(serverHandle, itemHandle, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
    }

    public Task<MxCommandReply> RemoveItemRawAsync(int serverHandle, int itemHandle, CancellationToken cancellationToken = default)
    {
        return InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.RemoveItem,
            RemoveItem = new RemoveItemCommand
            {
                ServerHandle = serverHandle,
                ItemHandle = itemHandle
            }
        }, cancellationToken);
    }

    /// <summary>
    /// Adds multiple item definitions to one MXAccess channel in one gateway command.
    /// </summary>
    /// <param name="serverHandle">MXAccess server handle returned by <see cref="RegisterAsync"/>.</param>
    /// <param name="tagAddresses">MXAccess item definitions to add, in request order.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    /// <returns>Per-item results in the same order as <paramref name="tagAddresses"/>.</returns>
    public async Task<IReadOnlyList<SubscribeResult>> AddItemBulkAsync(
        int serverHandle,
        IReadOnlyList<string> tagAddresses,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(tagAddresses);

        var command = new AddItemBulkCommand { ServerHandle = serverHandle };
        // The addresses are copied into the repeated field in caller order. The per-item results
        // are expected to line up with this order. An empty list still sends a command.
        command.TagAddresses.Add(tagAddresses);

        var reply = await InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.AddItemBulk,
            AddItemBulk = command
        }, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        // A reply that passed both checks but has no bulk payload yields an empty array rather
        // than an exception, unlike the single-item helpers. Callers cannot tell this apart from
        // an empty request.
        return reply.AddItemBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Advises multiple previously added item handles in one MXAccess channel in one gateway command.
    /// </summary>
    /// <param name="serverHandle">MXAccess server handle returned by <see cref="RegisterAsync"/>.</param>
    /// <param name="itemHandles">MXAccess item handles to advise, in request order.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    /// <returns>Per-item results in the same order as <paramref name="itemHandles"/>.</returns>
    public async Task<IReadOnlyList<SubscribeResult>> AdviseItemBulkAsync(
        int serverHandle,
        IReadOnlyList<int> itemHandles,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(itemHandles);

        var command = new AdviseItemBulkCommand { ServerHandle = serverHandle };
        command.ItemHandles.Add(itemHandles);

        var reply = await InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.AdviseItemBulk,
            AdviseItemBulk = command
        }, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        return reply.AdviseItemBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Removes multiple previously added item handles in one MXAccess channel in one gateway command.
    /// </summary>
    /// <param name="serverHandle">MXAccess server handle returned by <see cref="RegisterAsync"/>.</param>
    /// <param name="itemHandles">MXAccess item handles to remove, in request order.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    /// <returns>Per-item results in the same order as <paramref name="itemHandles"/>.</returns>
    public async Task<IReadOnlyList<SubscribeResult>> RemoveItemBulkAsync(
        int serverHandle,
        IReadOnlyList<int> itemHandles,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(itemHandles);

        var command = new RemoveItemBulkCommand { ServerHandle = serverHandle };
        command.ItemHandles.Add(itemHandles);

        var reply = await InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.RemoveItemBulk,
            RemoveItemBulk = command
        }, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        return reply.RemoveItemBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Unadvises multiple item handles in one MXAccess channel in one gateway command.
    /// </summary>
    public async Task<IReadOnlyList<SubscribeResult>> UnAdviseItemBulkAsync(
        int serverHandle,
        IReadOnlyList<int> itemHandles,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(itemHandles);

        var command = new UnAdviseItemBulkCommand { ServerHandle = serverHandle };
        command.ItemHandles.Add(itemHandles);

        var reply = await InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.UnAdviseItemBulk,
            UnAdviseItemBulk = command
        }, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        return reply.UnAdviseItemBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Subscribes multiple item definitions in one MXAccess channel in one gateway command.
    /// </summary>
    /// <param name="serverHandle">MXAccess server handle returned by <see cref="RegisterAsync"/>.</param>
    /// <param name="tagAddresses">MXAccess item definitions to subscribe, in request order.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    /// <returns>Per-item results in the same order as <paramref name="tagAddresses"/>.</returns>
    public async Task<IReadOnlyList<SubscribeResult>> SubscribeBulkAsync(
        int serverHandle,
        IReadOnlyList<string> tagAddresses,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(tagAddresses);

        var command = new SubscribeBulkCommand { ServerHandle = serverHandle };
        command.TagAddresses.Add(tagAddresses);

        var reply = await InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.SubscribeBulk,
            SubscribeBulk = command
        }, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        return reply.SubscribeBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Unsubscribes multiple item handles in one MXAccess channel in one gateway command.
    /// </summary>
    /// <param name="serverHandle">MXAccess server handle returned by <see cref="RegisterAsync"/>.</param>
    /// <param name="itemHandles">MXAccess item handles to unsubscribe, in request order.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    /// <returns>Per-item results in the same order as <paramref name="itemHandles"/>.</returns>
    public async Task<IReadOnlyList<SubscribeResult>> UnsubscribeBulkAsync(
        int serverHandle,
        IReadOnlyList<int> itemHandles,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(itemHandles);

        var command = new UnsubscribeBulkCommand { ServerHandle = serverHandle };
        command.ItemHandles.Add(itemHandles);

        var reply = await InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.UnsubscribeBulk,
            UnsubscribeBulk = command
        }, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        return reply.UnsubscribeBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Writes multiple item values in one MXAccess channel in one gateway command.
    /// </summary>
    public async Task<IReadOnlyList<BulkWriteResult>> WriteBulkAsync(
        int serverHandle,
        IReadOnlyList<WriteBulkEntry> entries,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(entries);

        var command = new WriteBulkCommand { ServerHandle = serverHandle };
        command.Entries.Add(entries);

        var reply = await InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.WriteBulk,
            WriteBulk = command
        }, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        return reply.WriteBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Writes multiple item values and timestamps in one MXAccess channel in one gateway command.
    /// </summary>
    public async Task<IReadOnlyList<BulkWriteResult>> Write2BulkAsync(
        int serverHandle,
        IReadOnlyList<Write2BulkEntry> entries,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(entries);

        var command = new Write2BulkCommand { ServerHandle = serverHandle };
        command.Entries.Add(entries);

        var reply = await InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.Write2Bulk,
            Write2Bulk = command
        }, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        return reply.Write2Bulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Writes multiple secured item values in one MXAccess channel in one gateway command.
    /// </summary>
    public async Task<IReadOnlyList<BulkWriteResult>> WriteSecuredBulkAsync(
        int serverHandle,
        IReadOnlyList<WriteSecuredBulkEntry> entries,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(entries);

        var command = new WriteSecuredBulkCommand { ServerHandle = serverHandle };
        command.Entries.Add(entries);

        var reply = await InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.WriteSecuredBulk,
            WriteSecuredBulk = command
        }, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        return reply.WriteSecuredBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Writes multiple secured item values and timestamps in one MXAccess channel in one gateway command.
    /// </summary>
    public async Task<IReadOnlyList<BulkWriteResult>> WriteSecured2BulkAsync(
        int serverHandle,
        IReadOnlyList<WriteSecured2BulkEntry> entries,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(entries);

        var command = new WriteSecured2BulkCommand { ServerHandle = serverHandle };
        command.Entries.Add(entries);

        var reply = await InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.WriteSecured2Bulk,
            WriteSecured2Bulk = command
        }, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        return reply.WriteSecured2Bulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Reads multiple tags in one MXAccess channel in one gateway command for one-shot reads.
    /// </summary>
    public async Task<IReadOnlyList<BulkReadResult>> ReadBulkAsync(
        int serverHandle,
        IReadOnlyList<string> tagAddresses,
        TimeSpan timeout,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(tagAddresses);

        // A zero or negative timeout is sent as 0. Larger values are clamped to uint.MaxValue
        // milliseconds before the cast, so a huge TimeSpan such as TimeSpan.MaxValue does not wrap
        // around. For example, 2.5 s becomes 2500.
        var command = new ReadBulkCommand
        {
            ServerHandle = serverHandle,
            TimeoutMs = timeout <= TimeSpan.Zero
                ? 0
                : (uint)Math.Min(timeout.TotalMilliseconds, uint.MaxValue)
        };
        command.TagAddresses.Add(tagAddresses);

        var reply = await InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.ReadBulk,
            ReadBulk = command
        }, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
        return reply.ReadBulk?.Results.ToArray() ?? [];
    }

    /// <summary>
    /// Writes a value to an MXAccess item.
    /// </summary>
    /// <param name="serverHandle">MXAccess server handle returned by <see cref="RegisterAsync"/>.</param>
    /// <param name="itemHandle">MXAccess item handle returned by <see cref="AddItemAsync"/>.</param>
    /// <param name="value">Typed value to write to the item.</param>
    /// <param name="userId">Caller user id represented as a signed 32-bit integer; 0 is no user id.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    public async Task WriteAsync(
        int serverHandle,
        int itemHandle,
        MxValue value,
        int userId,
        CancellationToken cancellationToken = default)
    {
        var reply = await WriteRawAsync(serverHandle, itemHandle, value, userId, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
    }

    public Task<MxCommandReply> WriteRawAsync(
        int serverHandle,
        int itemHandle,
        MxValue value,
        int userId,
        CancellationToken cancellationToken = default)
    {
        // The value must be non-null. The protobuf message assignment would otherwise reject it or
        // send no value at all.
        ArgumentNullException.ThrowIfNull(value);

        return InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.Write,
            Write = new WriteCommand
            {
                ServerHandle = serverHandle,
                ItemHandle = itemHandle,
                Value = value,
                UserId = userId
            }
        }, cancellationToken);
    }

    /// <summary>
    /// Writes a value to an MXAccess item with a source timestamp.
    /// </summary>
    /// <param name="serverHandle">MXAccess server handle returned by <see cref="RegisterAsync"/>.</param>
    /// <param name="itemHandle">MXAccess item handle returned by <see cref="AddItemAsync"/>.</param>
    /// <param name="value">Typed value to write to the item.</param>
    /// <param name="timestampValue">Typed timestamp payload for the MXAccess source timestamp field.</param>
    /// <param name="userId">Caller user id represented as a signed 32-bit integer; 0 is no user id.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    public async Task Write2Async(
        int serverHandle,
        int itemHandle,
        MxValue value,
        MxValue timestampValue,
        int userId,
        CancellationToken cancellationToken = default)
    {
        var reply = await Write2RawAsync(serverHandle, itemHandle, value, timestampValue, userId, cancellationToken).ConfigureAwait(false);

        reply.EnsureProtocolSuccess().EnsureMxAccessSuccess();
    }

    public Task<MxCommandReply> Write2RawAsync(
        int serverHandle,
        int itemHandle,
        MxValue value,
        MxValue timestampValue,
        int userId,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(value);
        ArgumentNullException.ThrowIfNull(timestampValue);

        return InvokeCommandAsync(new MxCommand
        {
            Kind = MxCommandKind.Write2,
            Write2 = new Write2Command
            {
                ServerHandle = serverHandle,
                ItemHandle = itemHandle,
                Value = value,
                TimestampValue = timestampValue,
                UserId = userId
            }
        }, cancellationToken);
    }

    /// <summary>
    /// Sends a raw MXAccess command through the current logical session.
    /// </summary>
    /// <param name="request">Fully populated command request. The session id is supplied by the caller.</param>
    /// <param name="cancellationToken">Cancellation token for the gateway command.</param>
    /// <returns>The raw MXAccess command reply.</returns>
    public Task<MxCommandReply> InvokeAsync(MxCommandRequest request, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(request);

        return _client.InvokeAsync(request, cancellationToken);
    }

    /// <summary>
    /// Streams MXAccess worker events for this gateway session.
    /// </summary>
    /// <param name="afterWorkerSequence">Replay cursor; 0 starts at the earliest buffered event.</param>
    /// <param name="cancellationToken">Cancellation token for the event stream.</param>
    /// <returns>The gateway event stream.</returns>
    public IAsyncEnumerable<MxEvent> StreamEventsAsync(
        ulong afterWorkerSequence = 0,
        CancellationToken cancellationToken = default)
    {
        // The stream is bound to this session's id. A replay cursor of 0 starts at the earliest
        // event still buffered, and a larger value skips events up to and including that worker
        // sequence.
        return _client.StreamEventsAsync(
            new StreamEventsRequest
            {
                SessionId = SessionId,
                AfterWorkerSequence = afterWorkerSequence
            },
            cancellationToken);
    }

    /// <summary>
    /// Discovers the galaxy hierarchy through the client's galaxy repository, with the filters of
    /// <paramref name="options"/>; unset filters restrict nothing.
    /// </summary>
    public Task<DiscoverHierarchyReply> DiscoverHierarchyAsync(
        DiscoverHierarchyOptions? options = null,
        CancellationToken cancellationToken = default)
    {
        options ??= new DiscoverHierarchyOptions();
        var request = new DiscoverHierarchyRequest
        {
            AlarmBearingOnly = options.AlarmBearingOnly,
            HistorizedOnly = options.HistorizedOnly
        };
        if (options.RootGobjectId is { } rootGobjectId) request.RootGobjectId = rootGobjectId;
        if (options.RootTagName is { } rootTagName) request.RootTagName = rootTagName;
        if (options.RootContainedPath is { } rootContainedPath) request.RootContainedPath = rootContainedPath;
        if (options.MaxDepth is { } maxDepth) request.MaxDepth = maxDepth;
        if (options.TagNameGlob is { } tagNameGlob) request.TagNameGlob = tagNameGlob;
        if (options.IncludeAttributes is { } includeAttributes) request.IncludeAttributes = includeAttributes;
        request.CategoryIds.Add(options.CategoryIds);
        request.TemplateChainContains.Add(options.TemplateChainContains);

        return _client.DiscoverHierarchyAsync(request, cancellationToken);
    }

    /// <summary>
    /// Closes the session, then waits for any concurrent CloseAsync calls to leave before disposing
    /// the semaphore. A second DisposeAsync returns early once disposal has completed.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        lock (_disposeGate)
        {
            // Only a completed disposal short-circuits here. Two overlapping DisposeAsync calls
            // can both reach CloseAsync, which the cached reply and _closeLock keep to a single
            // RPC.
            if (_closeLockDisposed)
            {
                return;
            }
        }

        // This runs without a cancellation token. If the close RPC throws, the exception
        // propagates, and _closeLock is neither marked disposed nor disposed, so DisposeAsync can
        // be retried.
        await CloseAsync().ConfigureAwait(false);

        // Spins, yielding each turn, until no close call is between its increment and decrement.
        // Setting the flag under the same lock means no new close can register once the count has
        // been seen at zero.
        while (true)
        {
            lock (_disposeGate)
            {
                if (_activeCloseCount == 0)
                {
                    _closeLockDisposed = true;
                    break;
                }
            }

            // Yields instead of blocking, so that the close calls being waited on can finish on
            // this scheduler.
            await Task.Yield();
        }

        // This is safe to do only outside the loop. The flag now rejects new callers, and the
        // count showed that no caller still uses the semaphore.
        _closeLock.Dispose();
    }

    /// <summary>
    /// Every typed command gets this session's id and a fresh correlation id, a GUID in "N" format
    /// with 32 hex digits and no dashes. This lets a reply or log entry be matched to the request
    /// that produced it.
    /// </summary>
    private Task<MxCommandReply> InvokeCommandAsync(MxCommand command, CancellationToken cancellationToken)
    {
        return _client.InvokeAsync(new MxCommandRequest
        {
            SessionId = SessionId,
            ClientCorrelationId = Guid.NewGuid().ToString("N"),
            Command = command
        }, cancellationToken);
    }

    /// <summary>
    /// Used when a reply reports success but lacks the payload that holds the handle. The message
    /// includes the kind, the session and the correlation id so that the failing reply can be
    /// traced.
    /// </summary>
    private static MxGatewayException CreateMissingPayloadException(MxCommandReply reply, string expectedPayload)
    {
        return new MxGatewayException(
            $"Gateway reply for command kind={reply.Kind} reported success but is missing " +
            $"the required '{expectedPayload}' payload; cannot resolve a handle. " +
            $"session={reply.SessionId}; correlation={reply.CorrelationId}");
    }
}
