/*
 * Type codes for the values of extended tag properties, numbered 0 through 9, with String as the
 * zero default.
 */
using System;

namespace ElleLix.CloudHistorian.Contract
{
    public enum TagExtendedPropertyDataType
    {
        String = 0,
        Int16 = 1,
        Int32 = 2,
        Int64 = 3,
        Double = 4,
        Boolean = 5,
        DateTimeOffset = 6,
        Guid = 7,
        Geography = 8,
        Geometry = 9
    };
}
