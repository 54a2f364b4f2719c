using MxGateway.Contracts.Proto;

namespace MxGateway.Client;

/// <summary>
/// The checks chained on every command reply; each returns the reply it was given.
/// </summary>
public static class MxCommandReplyExtensions
{
    /// <summary>
    /// Raises when the protocol status is not Ok: the session codes as <see cref="MxGatewaySessionException"/>,
    /// the worker code as <see cref="MxGatewayWorkerException"/>, any other as <see cref="MxGatewayException"/>.
    /// </summary>
    public static MxCommandReply EnsureProtocolSuccess(this MxCommandReply reply)
    {
        ArgumentNullException.ThrowIfNull(reply);
        EnsureProtocolStatus(reply.ProtocolStatus, reply.SessionId, reply.CorrelationId, reply.HasHresult ? reply.Hresult : null, reply.Statuses);
        return reply;
    }

    /// <summary>
    /// Raises when the HRESULT is a failure or a status is not a success.
    /// </summary>
    public static MxCommandReply EnsureMxAccessSuccess(this MxCommandReply reply)
    {
        ArgumentNullException.ThrowIfNull(reply);
        var failed = reply.Statuses.Where(status => !status.IsSuccess()).ToList();
        if ((reply.HasHresult && reply.Hresult < 0) || failed.Count > 0)
        {
            var summary = failed.Count > 0 ? string.Join(" | ", failed.Select(status => status.ToDiagnosticSummary())) : "no failed status";
            throw new MxGatewayException(
                $"MXAccess command kind={reply.Kind} failed: hresult={(reply.HasHresult ? $"0x{reply.Hresult:X8}" : "none")}; {summary}",
                reply.SessionId, reply.CorrelationId, reply.ProtocolStatus, reply.HasHresult ? reply.Hresult : null, reply.Statuses, null);
        }

        return reply;
    }

    internal static void EnsureProtocolStatus(ProtocolStatus? status, string? sessionId, string? correlationId, int? hResult, IReadOnlyList<MxStatusProxy> statuses)
    {
        var code = status?.Code ?? ProtocolStatusCode.Unspecified;
        if (code == ProtocolStatusCode.Ok)
        {
            return;
        }

        var message = $"Gateway protocol status {code}: {status?.Message}; session={sessionId}; correlation={correlationId}";
        throw code switch
        {
            ProtocolStatusCode.SessionNotFound or ProtocolStatusCode.SessionNotReady
                => new MxGatewaySessionException(message, sessionId, correlationId, status, hResult, statuses),
            ProtocolStatusCode.WorkerUnavailable
                => new MxGatewayWorkerException(message, sessionId, correlationId, status, hResult, statuses),
            _ => new MxGatewayException(message, sessionId, correlationId, status, hResult, statuses, null)
        };
    }
}
