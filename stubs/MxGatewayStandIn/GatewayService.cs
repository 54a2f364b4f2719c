// Part of the MXAccess gateway stand-in: sessions, handles, item values, advised items, events and a
// few active alarms in memory, served through the MxAccessGateway service.
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using MxGateway.Contracts.Proto;

namespace MxGateway.StandIn;

public sealed class GatewaySession
{
    public int NextHandle = 1;
    public ulong Sequence;
    public readonly HashSet<int> Servers = [];
    /// <summary>Items by handle: their server handle, address and whether they are advised.</summary>
    public readonly Dictionary<int, (int Server, string Address, bool Advised)> Items = [];
    public readonly List<MxEvent> Events = [];
    public TaskCompletionSource Changed = new(TaskCreationOptions.RunContinuationsAsynchronously);
}

public sealed class GatewayState
{
    public readonly Dictionary<string, GatewaySession> Sessions = [];
    public readonly Dictionary<string, MxValue> Values = new(StringComparer.OrdinalIgnoreCase)
    {
        ["Motor101.Speed"] = new MxValue { DataType = MxDataType.Double, VariantType = "VT_R8", DoubleValue = 1450 },
        ["Motor101.Fault"] = new MxValue { DataType = MxDataType.Boolean, VariantType = "VT_BOOL", BoolValue = false },
        ["Tank1.Level"] = new MxValue { DataType = MxDataType.Double, VariantType = "VT_R8", DoubleValue = 42.5 },
    };
    public readonly List<ActiveAlarmSnapshot> Alarms =
    [
        Alarm("Tank1.Level.HiAlarm", "Tank1", "HI", 500, "Tank level high"),
        Alarm("Motor101.Fault.Alarm", "Motor101", "DSC", 800, "Motor fault"),
        Alarm("Area1.Pump2.Fault.Alarm", "Area1.Pump2", "DSC", 700, "Pump fault"),
    ];

    private static ActiveAlarmSnapshot Alarm(string reference, string source, string type, int severity, string description) => new()
    {
        AlarmFullReference = reference,
        SourceObjectReference = source,
        AlarmTypeName = type,
        Severity = severity,
        Description = description,
        CurrentState = AlarmConditionState.Active,
        OriginalRaiseTimestamp = Timestamp.FromDateTime(DateTime.UtcNow)
    };
}

public sealed class GatewayService(GatewayState state) : MxAccessGateway.MxAccessGatewayBase
{
    private const int InvalidArgument = unchecked((int)0x80070057);

    private static ProtocolStatus Status(ProtocolStatusCode code, string message = "") => new() { Code = code, Message = message };

    public override Task<OpenSessionReply> OpenSession(OpenSessionRequest request, ServerCallContext context)
    {
        var id = Guid.NewGuid().ToString("N");
        lock (state)
        {
            state.Sessions[id] = new GatewaySession();
        }
        return Task.FromResult(new OpenSessionReply
        {
            SessionId = id,
            BackendName = "stand-in",
            WorkerProtocolVersion = 1,
            GatewayProtocolVersion = 3,
            ProtocolStatus = Status(ProtocolStatusCode.Ok)
        });
    }

    public override Task<CloseSessionReply> CloseSession(CloseSessionRequest request, ServerCallContext context)
    {
        GatewaySession? session;
        lock (state)
        {
            state.Sessions.Remove(request.SessionId, out session);
        }
        if (session is null)
        {
            return Task.FromResult(new CloseSessionReply { SessionId = request.SessionId, ProtocolStatus = Status(ProtocolStatusCode.SessionNotFound, "unknown session") });
        }
        lock (session)
        {
            session.Changed.TrySetResult();
        }
        return Task.FromResult(new CloseSessionReply { SessionId = request.SessionId, FinalState = SessionState.Closed, ProtocolStatus = Status(ProtocolStatusCode.Ok) });
    }

    public override Task<MxCommandReply> Invoke(MxCommandRequest request, ServerCallContext context)
    {
        var command = request.Command ?? new MxCommand();
        var reply = new MxCommandReply { SessionId = request.SessionId, CorrelationId = request.ClientCorrelationId, Kind = command.Kind };
        GatewaySession? session;
        lock (state)
        {
            state.Sessions.TryGetValue(request.SessionId, out session);
        }
        if (session is null)
        {
            reply.ProtocolStatus = Status(ProtocolStatusCode.SessionNotFound, "unknown session");
            return Task.FromResult(reply);
        }

        reply.ProtocolStatus = Status(ProtocolStatusCode.Ok);
        reply.Hresult = 0;
        lock (state)
        lock (session)
        {
            if (!Execute(session, command, reply))
            {
                reply.ClearPayload();
                reply.ClearHresult();
                reply.ProtocolStatus = Status(ProtocolStatusCode.InvalidRequest, $"command kind {command.Kind} is not served by the stand-in");
            }
        }
        return Task.FromResult(reply);
    }

    /// <summary>Runs one command under the state's and the session's locks; false for a kind it does not serve.</summary>
    private bool Execute(GatewaySession session, MxCommand command, MxCommandReply reply)
    {
        switch (command.PayloadCase)
        {
            case MxCommand.PayloadOneofCase.Register:
                session.Servers.Add(session.NextHandle);
                reply.Register = new RegisterReply { ServerHandle = session.NextHandle++ };
                return true;
            case MxCommand.PayloadOneofCase.AddItem:
                if (CheckServer(session, command.AddItem.ServerHandle, reply))
                    reply.AddItem = new AddItemReply { ItemHandle = AddItem(session, command.AddItem.ServerHandle, command.AddItem.ItemDefinition) };
                return true;
            case MxCommand.PayloadOneofCase.AddItem2:
                if (CheckServer(session, command.AddItem2.ServerHandle, reply))
                    reply.AddItem2 = new AddItem2Reply { ItemHandle = AddItem(session, command.AddItem2.ServerHandle, command.AddItem2.ItemDefinition) };
                return true;
            case MxCommand.PayloadOneofCase.RemoveItem:
                if (CheckItem(session, command.RemoveItem.ServerHandle, command.RemoveItem.ItemHandle, reply))
                    session.Items.Remove(command.RemoveItem.ItemHandle);
                return true;
            case MxCommand.PayloadOneofCase.Advise:
                if (CheckItem(session, command.Advise.ServerHandle, command.Advise.ItemHandle, reply))
                    SetAdvised(session, command.Advise.ItemHandle, true);
                return true;
            case MxCommand.PayloadOneofCase.UnAdvise:
                if (CheckItem(session, command.UnAdvise.ServerHandle, command.UnAdvise.ItemHandle, reply))
                    SetAdvised(session, command.UnAdvise.ItemHandle, false);
                return true;
            case MxCommand.PayloadOneofCase.Write:
                if (CheckItem(session, command.Write.ServerHandle, command.Write.ItemHandle, reply))
                    Store(session, command.Write.ItemHandle, command.Write.Value, null);
                return true;
            case MxCommand.PayloadOneofCase.Write2:
                if (CheckItem(session, command.Write2.ServerHandle, command.Write2.ItemHandle, reply))
                    Store(session, command.Write2.ItemHandle, command.Write2.Value, command.Write2.TimestampValue);
                return true;
            case MxCommand.PayloadOneofCase.AddItemBulk:
                reply.AddItemBulk = Subscribe(session, command.AddItemBulk.ServerHandle, command.AddItemBulk.TagAddresses, advise: false);
                return true;
            case MxCommand.PayloadOneofCase.SubscribeBulk:
                reply.SubscribeBulk = Subscribe(session, command.SubscribeBulk.ServerHandle, command.SubscribeBulk.TagAddresses, advise: true);
                return true;
            case MxCommand.PayloadOneofCase.AdviseItemBulk:
                reply.AdviseItemBulk = ForItems(session, command.AdviseItemBulk.ServerHandle, command.AdviseItemBulk.ItemHandles, item => SetAdvised(session, item, true));
                return true;
            case MxCommand.PayloadOneofCase.UnAdviseItemBulk:
                reply.UnAdviseItemBulk = ForItems(session, command.UnAdviseItemBulk.ServerHandle, command.UnAdviseItemBulk.ItemHandles, item => SetAdvised(session, item, false));
                return true;
            case MxCommand.PayloadOneofCase.RemoveItemBulk:
                reply.RemoveItemBulk = ForItems(session, command.RemoveItemBulk.ServerHandle, command.RemoveItemBulk.ItemHandles, item => session.Items.Remove(item));
                return true;
            case MxCommand.PayloadOneofCase.UnsubscribeBulk:
                reply.UnsubscribeBulk = ForItems(session, command.UnsubscribeBulk.ServerHandle, command.UnsubscribeBulk.ItemHandles, item => session.Items.Remove(item));
                return true;
            case MxCommand.PayloadOneofCase.WriteBulk:
                reply.WriteBulk = WriteAll(session, command.WriteBulk.ServerHandle, command.WriteBulk.Entries.Select(entry => (entry.ItemHandle, entry.Value, (MxValue?)null)));
                return true;
            case MxCommand.PayloadOneofCase.Write2Bulk:
                reply.Write2Bulk = WriteAll(session, command.Write2Bulk.ServerHandle, command.Write2Bulk.Entries.Select(entry => (entry.ItemHandle, entry.Value, (MxValue?)entry.TimestampValue)));
                return true;
            case MxCommand.PayloadOneofCase.WriteSecuredBulk:
                reply.WriteSecuredBulk = WriteAll(session, command.WriteSecuredBulk.ServerHandle, command.WriteSecuredBulk.Entries.Select(entry => (entry.ItemHandle, entry.Value, (MxValue?)null)));
                return true;
            case MxCommand.PayloadOneofCase.WriteSecured2Bulk:
                reply.WriteSecured2Bulk = WriteAll(session, command.WriteSecured2Bulk.ServerHandle, command.WriteSecured2Bulk.Entries.Select(entry => (entry.ItemHandle, entry.Value, (MxValue?)entry.TimestampValue)));
                return true;
            case MxCommand.PayloadOneofCase.ReadBulk:
                reply.ReadBulk = new BulkReadReply();
                reply.ReadBulk.Results.Add(command.ReadBulk.TagAddresses.Select(address => Read(session, command.ReadBulk.ServerHandle, address)));
                return true;
            default:
                return false;
        }
    }

    private static bool CheckServer(GatewaySession session, int serverHandle, MxCommandReply reply)
        => session.Servers.Contains(serverHandle) || Fail(reply, $"unknown server handle {serverHandle}");

    private static bool CheckItem(GatewaySession session, int serverHandle, int itemHandle, MxCommandReply reply)
        => CheckServer(session, serverHandle, reply)
           && (session.Items.TryGetValue(itemHandle, out var item) && item.Server == serverHandle || Fail(reply, $"unknown item handle {itemHandle}"));

    private static bool Fail(MxCommandReply reply, string diagnostic)
    {
        reply.Hresult = InvalidArgument;
        reply.DiagnosticMessage = diagnostic;
        reply.Statuses.Add(new MxStatusProxy { Success = 0, Category = MxStatusCategory.ConfigurationError, DetectedBy = MxStatusSource.RespondingLmx, DiagnosticText = diagnostic });
        return false;
    }

    private static int AddItem(GatewaySession session, int serverHandle, string address)
    {
        session.Items[session.NextHandle] = (serverHandle, address, false);
        return session.NextHandle++;
    }

    private static void SetAdvised(GatewaySession session, int itemHandle, bool advised)
        => session.Items[itemHandle] = session.Items[itemHandle] with { Advised = advised };

    private BulkSubscribeReply Subscribe(GatewaySession session, int serverHandle, IEnumerable<string> addresses, bool advise)
    {
        var reply = new BulkSubscribeReply();
        foreach (var address in addresses)
        {
            var known = session.Servers.Contains(serverHandle);
            var item = known ? AddItem(session, serverHandle, address) : 0;
            if (known && advise)
                SetAdvised(session, item, true);
            reply.Results.Add(new SubscribeResult { ServerHandle = serverHandle, TagAddress = address, ItemHandle = item, WasSuccessful = known, ErrorMessage = known ? "" : $"unknown server handle {serverHandle}" });
        }
        return reply;
    }

    private static BulkSubscribeReply ForItems(GatewaySession session, int serverHandle, IEnumerable<int> itemHandles, Action<int> action)
    {
        var reply = new BulkSubscribeReply();
        foreach (var itemHandle in itemHandles)
        {
            var known = session.Items.TryGetValue(itemHandle, out var item) && item.Server == serverHandle;
            if (known)
                action(itemHandle);
            reply.Results.Add(new SubscribeResult { ServerHandle = serverHandle, TagAddress = known ? item.Address : "", ItemHandle = itemHandle, WasSuccessful = known, ErrorMessage = known ? "" : $"unknown item handle {itemHandle}" });
        }
        return reply;
    }

    private BulkWriteReply WriteAll(GatewaySession session, int serverHandle, IEnumerable<(int ItemHandle, MxValue Value, MxValue? Timestamp)> entries)
    {
        var reply = new BulkWriteReply();
        foreach (var (itemHandle, value, timestamp) in entries)
        {
            var known = session.Items.TryGetValue(itemHandle, out var item) && item.Server == serverHandle && value is not null;
            if (known)
                Store(session, itemHandle, value!, timestamp);
            var result = new BulkWriteResult { ServerHandle = serverHandle, ItemHandle = itemHandle, WasSuccessful = known, Hresult = known ? 0 : InvalidArgument, ErrorMessage = known ? "" : $"unknown item handle {itemHandle} or no value" };
            reply.Results.Add(result);
        }
        return reply;
    }

    /// <summary>Stores the value at the item's address and queues a data change for every item advised on that address.</summary>
    private void Store(GatewaySession writer, int itemHandle, MxValue value, MxValue? timestamp)
    {
        var address = writer.Items[itemHandle].Address;
        state.Values[address] = value.Clone();
        var sourceTime = timestamp?.TimestampValue ?? Timestamp.FromDateTime(DateTime.UtcNow);
        foreach (var (id, session) in state.Sessions)
        {
            lock (session)
            {
                foreach (var (handle, item) in session.Items.Where(entry => entry.Value.Advised && string.Equals(entry.Value.Address, address, StringComparison.OrdinalIgnoreCase)))
                {
                    session.Events.Add(new MxEvent
                    {
                        Family = MxEventFamily.OnDataChange,
                        SessionId = id,
                        ServerHandle = item.Server,
                        ItemHandle = handle,
                        Value = value.Clone(),
                        Quality = 192,
                        SourceTimestamp = sourceTime,
                        WorkerSequence = ++session.Sequence,
                        WorkerTimestamp = Timestamp.FromDateTime(DateTime.UtcNow),
                        OnDataChange = new OnDataChangeEvent()
                    });
                }
                var changed = session.Changed;
                session.Changed = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
                changed.TrySetResult();
            }
        }
    }

    private BulkReadResult Read(GatewaySession session, int serverHandle, string address)
    {
        var result = new BulkReadResult { ServerHandle = serverHandle, TagAddress = address };
        if (!session.Servers.Contains(serverHandle) || !state.Values.TryGetValue(address, out var value))
        {
            result.ErrorMessage = session.Servers.Contains(serverHandle) ? $"unknown address {address}" : $"unknown server handle {serverHandle}";
            return result;
        }
        result.WasSuccessful = true;
        result.WasCached = true;
        result.Value = value.Clone();
        result.Quality = 192;
        result.SourceTimestamp = Timestamp.FromDateTime(DateTime.UtcNow);
        return result;
    }

    /// <summary>Sends the session's events after the cursor, then each new one, until the client cancels or the session closes.</summary>
    public override async Task StreamEvents(StreamEventsRequest request, IServerStreamWriter<MxEvent> responseStream, ServerCallContext context)
    {
        GatewaySession? session;
        lock (state)
        {
            state.Sessions.TryGetValue(request.SessionId, out session);
        }
        if (session is null)
        {
            throw new RpcException(new Status(StatusCode.NotFound, $"unknown session {request.SessionId}"));
        }

        var cursor = request.AfterWorkerSequence;
        while (true)
        {
            MxEvent[] pending;
            Task changed;
            bool open;
            lock (state)
            {
                open = state.Sessions.ContainsKey(request.SessionId);
            }
            lock (session)
            {
                pending = session.Events.Where(mxEvent => mxEvent.WorkerSequence > cursor).ToArray();
                changed = session.Changed.Task;
            }
            foreach (var mxEvent in pending)
            {
                await responseStream.WriteAsync(mxEvent);
                cursor = mxEvent.WorkerSequence;
            }
            if (!open)
            {
                return;
            }
            if (pending.Length == 0)
            {
                await changed.WaitAsync(context.CancellationToken);
            }
        }
    }

    public override Task<AcknowledgeAlarmReply> AcknowledgeAlarm(AcknowledgeAlarmRequest request, ServerCallContext context)
    {
        var reply = new AcknowledgeAlarmReply { CorrelationId = request.ClientCorrelationId, ProtocolStatus = Status(ProtocolStatusCode.Ok) };
        lock (state)
        {
            var alarm = state.Alarms.FirstOrDefault(candidate => string.Equals(candidate.AlarmFullReference, request.AlarmFullReference, StringComparison.OrdinalIgnoreCase));
            if (alarm is null)
            {
                reply.Hresult = InvalidArgument;
                reply.DiagnosticMessage = $"unknown alarm {request.AlarmFullReference}";
                reply.Status = new MxStatusProxy { Success = 0, Category = MxStatusCategory.OperationalError, DetectedBy = MxStatusSource.RespondingLmx, DiagnosticText = reply.DiagnosticMessage };
                return Task.FromResult(reply);
            }
            alarm.CurrentState = AlarmConditionState.ActiveAcked;
            alarm.OperatorUser = request.OperatorUser;
            alarm.OperatorComment = request.Comment;
            alarm.LastTransitionTimestamp = Timestamp.FromDateTime(DateTime.UtcNow);
        }
        reply.Hresult = 0;
        reply.Status = new MxStatusProxy { Success = 1, Category = MxStatusCategory.Ok, DetectedBy = MxStatusSource.RespondingLmx };
        return Task.FromResult(reply);
    }

    /// <summary>Sends the active alarms under the prefix, then SnapshotComplete; the stand-in raises no new alarms.</summary>
    public override async Task StreamAlarms(StreamAlarmsRequest request, IServerStreamWriter<AlarmFeedMessage> responseStream, ServerCallContext context)
    {
        ActiveAlarmSnapshot[] alarms;
        lock (state)
        {
            alarms = state.Alarms.Where(alarm => alarm.AlarmFullReference.StartsWith(request.AlarmFilterPrefix, StringComparison.OrdinalIgnoreCase)).Select(alarm => alarm.Clone()).ToArray();
        }
        foreach (var alarm in alarms)
        {
            await responseStream.WriteAsync(new AlarmFeedMessage { ActiveAlarm = alarm });
        }
        await responseStream.WriteAsync(new AlarmFeedMessage { SnapshotComplete = true });
    }
}
