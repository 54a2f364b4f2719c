/*
 * Outcome of an extended property operation; Unknown (0) is the unset default.
 */
namespace ElleLix.CloudHistorian.Contract
{
    public enum TagExtendedPropertyStatus
    {
        Unknown = 0,
        Success = 1,
        PartiallySucceeded = 2,
        Failed = 3
    };
}
