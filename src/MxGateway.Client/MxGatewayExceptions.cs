using Grpc.Core;
using MxGateway.Contracts.Proto;

namespace MxGateway.Client;

/// <summary>
/// A gateway failure with what the gateway said about it: the gRPC status code, the session and
/// correlation ids, the protocol status, the HRESULT (as <see cref="Exception.HResult"/>) and the
/// MXAccess statuses, never null.
/// </summary>
public class MxGatewayException : Exception
{
    public MxGatewayException(string message)
        : this(message, null, null, null, null, [], null)
    {
    }

    public MxGatewayException(string message, StatusCode statusCode, Exception? innerException = null)
        : this(message, null, null, null, null, [], innerException)
    {
        StatusCode = statusCode;
    }

    public MxGatewayException(
        string message,
        string? sessionId,
        string? correlationId,
        ProtocolStatus? protocolStatus,
        int? hResult,
        IReadOnlyList<MxStatusProxy>? statuses,
        Exception? innerException)
        : base(message, innerException)
    {
        SessionId = sessionId;
        CorrelationId = correlationId;
        ProtocolStatus = protocolStatus;
        if (hResult is not null)
        {
            HResult = hResult.Value;
        }
        Statuses = statuses ?? [];
    }

    public StatusCode? StatusCode { get; }
    public string? SessionId { get; }
    public string? CorrelationId { get; }
    public ProtocolStatus? ProtocolStatus { get; }
    public IReadOnlyList<MxStatusProxy> Statuses { get; }
}

/// <summary>
/// The gateway did not accept the caller's credentials (gRPC Unauthenticated).
/// </summary>
public sealed class MxGatewayAuthenticationException(string message, StatusCode statusCode, Exception? innerException = null)
    : MxGatewayException(message, statusCode, innerException);

/// <summary>
/// The caller may not do what it asked (gRPC PermissionDenied).
/// </summary>
public sealed class MxGatewayAuthorizationException(string message, StatusCode statusCode, Exception? innerException = null)
    : MxGatewayException(message, statusCode, innerException);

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
