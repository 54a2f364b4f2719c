/*
 * Raw data type codes for tag values; the numbers are neither sequential nor ordered by member,
 * and Unknown (0) is what an unset field deserializes to.
 */
using System;

namespace ElleLix.CloudHistorian.Contract
{
    public enum DataType
    {
        Unknown = 0,
        UChar = 8,
        Guid = 16,
        FileTime = 24,
        Variant = 32,
        UInt16Variant = 40,
        WideStringVariant = 48,
        UInt40 = 56,
        Byte = 120,
        Char = 2,
        Int16 = 41,
        UInt16 = 9,
        Int32 = 49,
        UInt32 = 17,
        Float = 1,
        Double = 33,
        Int64 = 25,
        UInt64 = 57,
        String8 = 15,
        String16 = 23,
        String24 = 31,
        String32 = 39,
        String48 = 47,
        String64 = 55,
        String128 = 63,
        String = 3,
        /// <summary>
        /// Each WideString member's value is its String counterpart's plus 64: String8 15 becomes
        /// WideString8 79, String128 63 becomes WideString128 127, and String 3 becomes WideString
        /// 67.
        /// </summary>
        WideString8 = 79,
        WideString16 = 87,
        WideString24 = 95,
        WideString32 = 103,
        WideString48 = 111,
        WideString64 = 119,
        WideString128 = 127,
        WideString = 67,
        Event = 4,
        Struct = 5
    };
}
