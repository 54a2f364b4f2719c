/*
 * Fixed protocol version numbers for the gateway and worker contracts.
 */
namespace MxGateway.Client;

public static class MxGatewayClientContractInfo
{
    public const uint GatewayProtocolVersion = 3u;
    public const uint WorkerProtocolVersion = 1u;
}
