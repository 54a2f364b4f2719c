/*
 * Interpolation modes for a tag; SystemDefault (254) and None (255) stand apart from 0 and 1.
 */
namespace ElleLix.CloudHistorian.Contract
{
    public enum InterpolationType
    {
        StairStep = 0,
        Linear = 1,
        SystemDefault = 254,
        None = 255
    };
}
