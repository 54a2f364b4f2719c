/*
 * Runs as an xUnit async fixture that starts the MxGatewayStandIn.dll process on a free loopback
 * port and waits until its output reports that it is listening. It then gives the tests a client
 * aimed at that port, and DisposeAsync disposes the client before killing the process and waiting
 * for it to exit.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using MxGateway.Client;

namespace MxGatewayTests;

/// <summary>
/// Starts the stand-in gateway on a free loopback port for the tests, with a client to it.
/// </summary>
public sealed class StandInGateway : IAsyncLifetime
{
    private Process? _process;

    public MxGatewayClient Client { get; private set; } = null!;

    public async Task InitializeAsync()
    {
        // Binding to port 0 lets the OS pick a free port; the listener is stopped at once so the
        // child process can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        // Finds the DLL by swapping the test project folder for the stubs folder in this build's
        // output path, so both projects must build to matching layouts.
        var standIn = Path.Combine(AppContext.BaseDirectory.Replace("tests/MxGatewayTests", "stubs/MxGatewayStandIn"), "MxGatewayStandIn.dll");
        _process = Process.Start(new ProcessStartInfo("dotnet", [standIn, port.ToString()]) { RedirectStandardOutput = true })!;
        string? line;
        do
        {
            // Each read waits at most 60 seconds before throwing TimeoutException. The loop ends
            // on a line containing "listening" or at end of output (null), and a null line fails
            // the assertion below.
            line = await _process.StandardOutput.ReadLineAsync().WaitAsync(TimeSpan.FromSeconds(60));
        }
        while (line is not null && !line.Contains("listening"));
        Assert.NotNull(line);
        Client = new MxGatewayClient(new MxGatewayClientOptions { Endpoint = new Uri($"http://127.0.0.1:{port}") });
    }

    public Task DisposeAsync()
    {
        Client.Dispose();
        _process?.Kill();
        _process?.WaitForExit();
        return Task.CompletedTask;
    }
}
