using Grpc.Core;
using MxGateway.Contracts.Proto;

namespace MxGateway.Client;

/// <summary>
/// Raised for session failures; a null status list reaches the base as an empty list, so Statuses
/// is never null.
/// </summary>
public sealed class MxGatewaySessionException : MxGatewayException
{
    public MxGatewaySessionException(
        string message,
        string? sessionId = null,
        string? correlationId = null,
        ProtocolStatus? protocolStatus = null,
        int? hResult = null,
        IReadOnlyList<MxStatusProxy>? statuses = null,
        Exception? innerException = null)
        : base(message, sessionId, correlationId, protocolStatus, hResult, statuses ?? [], innerException)
    {
    }
}

/// <summary>
/// Raised for worker failures; like the session exception, a null status list becomes empty before
/// reaching the base.
/// </summary>
public sealed class MxGatewayWorkerException : MxGatewayException
{
    public MxGatewayWorkerException(
        string message,
        string? sessionId = null,
        string? correlationId = null,
        ProtocolStatus? protocolStatus = null,
        int? hResult = null,
        IReadOnlyList<MxStatusProxy>? statuses = null,
        Exception? innerException = null)
        : base(message, sessionId, correlationId, protocolStatus, hResult, statuses ?? [], innerException)
    {
    }
}
