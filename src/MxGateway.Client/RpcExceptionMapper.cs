/*
 * Turns a gRPC RpcException into the exception the client surfaces. Cancellation is checked first,
 * then the two authentication statuses get their own types, and anything else becomes a general
 * MxGatewayException carrying the status code.
 */
using Grpc.Core;

namespace MxGateway.Client;

internal static class RpcExceptionMapper
{
    public static Exception Map(RpcException exception, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(exception);

        // Cancellation wins over the status code: if the caller's token has fired, even an
        // Unavailable failure surfaces as OperationCanceledException, with the RpcException kept
        // as the inner exception.
        if (cancellationToken.IsCancellationRequested || exception.StatusCode == StatusCode.Cancelled)
        {
            return new OperationCanceledException(exception.Status.Detail, exception, cancellationToken);
        }

        return exception.StatusCode switch
        {
            StatusCode.Unauthenticated => new MxGatewayAuthenticationException(
                exception.Status.Detail,
                statusCode: exception.StatusCode,
                innerException: exception),
            StatusCode.PermissionDenied => new MxGatewayAuthorizationException(
                exception.Status.Detail,
                statusCode: exception.StatusCode,
                innerException: exception),
            _ => new MxGatewayException(exception.Status.Detail, exception.StatusCode, exception)
        };
    }
}
