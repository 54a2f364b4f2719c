/*
 * Deadband modes a tag can use; None (0) is the unset default.
 */
namespace ElleLix.CloudHistorian.Contract
{
    public enum DeadbandType
    {
        None = 0,
        TimeValue = 1,
        SwingingDoor = 2
    };
}
