// Stand-in for the MXAccess gateway. The real gateway commands plant devices through MXAccess; this
// plain gRPC program serves the same two services (MxAccessGateway, GalaxyRepository) over HTTP/2
// without TLS on 127.0.0.1, at the port given on its command line, keeping sessions, handles, item
// values, advised items, events, a few alarms and a small galaxy in memory.
// Usage: dotnet run --project stubs/MxGatewayStandIn -- <port>
using Microsoft.AspNetCore.Server.Kestrel.Core;
using MxGateway.StandIn;

var port = args.Length > 0 && int.TryParse(args[0], out var given) ? given : 5000;
var builder = WebApplication.CreateBuilder();
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.WebHost.ConfigureKestrel(kestrel =>
    kestrel.Listen(System.Net.IPAddress.Loopback, port, listen => listen.Protocols = HttpProtocols.Http2));
builder.Services.AddGrpc();
builder.Services.AddSingleton<GatewayState>();
builder.Services.AddSingleton<Galaxy>();

var app = builder.Build();
app.MapGrpcService<GatewayService>();
app.MapGrpcService<GalaxyService>();
app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine($"MXAccess gateway stand-in listening on http://127.0.0.1:{port}"));
app.Run();
