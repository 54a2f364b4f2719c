/*
 * Checks how RpcExceptionMapper turns a gRPC RpcException into a client exception. It covers the
 * cancellation branch, the authentication branch, the authorization branch and the general
 * fallback, and checks the status code, message and inner exception each result keeps.
 */
using Grpc.Core;
using MxGateway.Client;

namespace MxGatewayTests;

public class RpcExceptionMapperTests
{
    /// <summary>
    /// Wraps a status whose detail is "detail" and passes a token that is already cancelled or not,
    /// so each case reaches exactly one branch.
    /// </summary>
    private static Exception Map(StatusCode code, bool cancelled = false)
        => RpcExceptionMapper.Map(new RpcException(new Status(code, "detail")), new CancellationToken(cancelled));

    [Fact]
    public void EachStatusCodeBranch()
    {
        Assert.IsType<OperationCanceledException>(Map(StatusCode.Cancelled));
        // A cancelled caller token wins over the status code, so even Unavailable maps to
        // OperationCanceledException.
        Assert.IsType<OperationCanceledException>(Map(StatusCode.Unavailable, cancelled: true));
        var authentication = Assert.IsType<MxGatewayAuthenticationException>(Map(StatusCode.Unauthenticated));
        var authorization = Assert.IsType<MxGatewayAuthorizationException>(Map(StatusCode.PermissionDenied));
        var other = Assert.IsType<MxGatewayException>(Map(StatusCode.Unavailable));

        Assert.Equal(StatusCode.Unauthenticated, authentication.StatusCode);
        Assert.Equal(StatusCode.PermissionDenied, authorization.StatusCode);
        Assert.Equal(StatusCode.Unavailable, other.StatusCode);
        Assert.Equal("detail", other.Message);
        Assert.IsType<RpcException>(other.InnerException);
        // A transport failure carries no MXAccess statuses, so the list is empty rather than null.
        Assert.Empty(other.Statuses);
    }
}
