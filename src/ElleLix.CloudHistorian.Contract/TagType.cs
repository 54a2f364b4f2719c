/*
 * Tag kinds. All (0) is also the default value, and Nonexistent (128) stands apart from 1 through
 * 8.
 */
using System;

namespace ElleLix.CloudHistorian.Contract
{
    public enum TagType
    {
        All = 0,
        Analog = 1,
        Discrete = 2,
        String = 3,
        Complex = 4,
        Event = 5,
        Quality = 6,
        Blob = 7,
        StringFixed = 8,
        Nonexistent = 128
    };
}
