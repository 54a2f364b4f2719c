// Runs the gateway client against a gateway (or the stand-in in stubs/MxGatewayStandIn).
// Usage: dotnet run --project examples/MxGatewayExample -- http://127.0.0.1:5000
using MxGateway.Client;
using MxGateway.Contracts.Proto;

// Uses the first command-line argument as the endpoint, or the local default when none is given.
var endpoint = new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:5000");
using var client = new MxGatewayClient(new MxGatewayClientOptions { Endpoint = endpoint });

var session = await client.OpenSessionAsync(new OpenSessionRequest { ClientSessionName = "example" });
Console.WriteLine($"session {session.SessionId} on backend '{session.OpenSessionReply.BackendName}'");

var server = await session.RegisterAsync("MxGatewayExample");
var item = await session.AddItemAsync(server, "Tank1.Level");
await session.AdviseAsync(server, item);
Console.WriteLine($"registered server handle {server}, advised item handle {item} (Tank1.Level)");

await session.WriteAsync(server, item, 57.25.ToMxValue(), userId: 0);
using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(10));
// Cursor 0 asks for every event from the start. The token ends the wait after ten seconds if no
// event arrives, and the loop stops after the first event.
await foreach (var change in session.StreamEventsAsync(0, timeout.Token))
{
    Console.WriteLine($"event #{change.WorkerSequence} {change.Family}: item {change.ItemHandle} = {change.Value.ToClrValue()} (quality {change.Quality})");
    break;
}

foreach (var read in await session.ReadBulkAsync(server, ["Tank1.Level", "Motor101.Speed", "No.Such.Tag"], TimeSpan.FromSeconds(2)))
{
    Console.WriteLine(read.WasSuccessful
        ? $"read {read.TagAddress} = {read.Value.ToClrValue()}"
        : $"read {read.TagAddress} failed: {read.ErrorMessage}");
}

var hierarchy = await session.DiscoverHierarchyAsync(new DiscoverHierarchyOptions { RootTagName = "Area1", HistorizedOnly = true });
foreach (var galaxyObject in hierarchy.Objects)
{
    Console.WriteLine($"galaxy object {galaxyObject.GobjectId} {galaxyObject.TagName}: {string.Join(", ", galaxyObject.Attributes.Select(a => a.FullTagReference))}");
}

var acknowledged = await client.AcknowledgeAlarmAsync(new AcknowledgeAlarmRequest { AlarmFullReference = "Tank1.Level.HiAlarm", OperatorUser = "operator", Comment = "checked" });
Console.WriteLine($"acknowledged Tank1.Level.HiAlarm: {(acknowledged.Status.IsSuccess() ? "ok" : acknowledged.Status.ToDiagnosticSummary())}");

// Closes the session on the gateway before DisposeAsync releases the local session object.
var closed = await session.CloseAsync();
Console.WriteLine($"session closed: {closed.FinalState}");
await session.DisposeAsync();
