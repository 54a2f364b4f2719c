/*
 * Helpers that decide whether an MxStatusProxy reports success and format it as a one-line
 * diagnostic.
 */
using MxGateway.Contracts.Proto;

namespace MxGateway.Client;

public static class MxStatusProxyExtensions
{
    public static bool IsSuccess(this MxStatusProxy status)
    {
        ArgumentNullException.ThrowIfNull(status);
        // Both conditions must hold: a nonzero Success flag with a non-Ok category, or an Ok
        // category with Success zero, counts as failure.
        return status.Success != 0 && status.Category == MxStatusCategory.Ok;
    }

    public static string ToDiagnosticSummary(this MxStatusProxy status)
    {
        ArgumentNullException.ThrowIfNull(status);
        var diagnosticText = string.IsNullOrWhiteSpace(status.DiagnosticText) ? "no diagnostic text" : status.DiagnosticText;
        return $"{status.Category} by {status.DetectedBy}; detail={status.Detail}; {diagnosticText}";
    }
}
