/*
 * Storage modes; All (256) lies outside the single-byte range that holds the other members.
 */
namespace ElleLix.CloudHistorian.Contract
{
    public enum StorageType
    {
        Disabled = 0,
        Cyclic = 1,
        Delta = 2,
        Forced = 3, /* History Blocks Only. */
        All = 256
    };
}
