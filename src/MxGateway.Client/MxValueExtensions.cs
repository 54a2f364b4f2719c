/*
 * Converts between CLR values and the protobuf MxValue and MxArray messages. Each ToMxValue
 * overload sets the DataType enum, a COM variant-type name and one slot of the Kind oneof. The
 * list overloads fill a typed repeated container, wrap it in an MxArray and hand it to
 * CreateArrayValue, which adds a single dimension equal to the element count. ToClrValue and
 * ToClrArrayValue go the other way by switching on whichever oneof case is set. GetProjectionKind
 * names that case as a string, and ToRawMxValue wraps opaque bytes that have no typed slot.
 */
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using MxGateway.Contracts.Proto;

namespace MxGateway.Client;

public static class MxValueExtensions
{
    public static MxValue ToMxValue(this bool value)
        => new()
        {
            DataType = MxDataType.Boolean,
            VariantType = "VT_BOOL",
            BoolValue = value
        };

    public static MxValue ToMxValue(this int value)
        => new()
        {
            DataType = MxDataType.Integer,
            VariantType = "VT_I4",
            Int32Value = value
        };

    /// <summary>
    /// DataType is Integer here while the variant is VT_I8 and the payload sits in Int64Value;
    /// readers choosing by KindCase get a long back.
    /// </summary>
    public static MxValue ToMxValue(this long value)
        => new()
        {
            DataType = MxDataType.Integer,
            VariantType = "VT_I8",
            Int64Value = value
        };

    /// <summary>
    /// The value stays single precision in FloatValue, so ToClrValue returns a float rather than a
    /// double.
    /// </summary>
    public static MxValue ToMxValue(this float value)
        => new()
        {
            DataType = MxDataType.Float,
            VariantType = "VT_R4",
            FloatValue = value
        };

    public static MxValue ToMxValue(this double value)
        => new()
        {
            DataType = MxDataType.Double,
            VariantType = "VT_R8",
            DoubleValue = value
        };

    public static MxValue ToMxValue(this string value)
    {
        // A null string throws here; an empty string is accepted and stored unchanged.
        ArgumentNullException.ThrowIfNull(value);
        return new MxValue
        {
            DataType = MxDataType.String,
            VariantType = "VT_BSTR",
            StringValue = value
        };
    }

    /// <summary>
    /// Timestamp keeps only the UTC instant, so the offset is lost: 12:00+02:00 is stored as
    /// 10:00Z, and ToClrValue returns it with offset zero.
    /// </summary>
    public static MxValue ToMxValue(this DateTimeOffset value)
        => new()
        {
            DataType = MxDataType.Time,
            VariantType = "VT_DATE",
            TimestampValue = Timestamp.FromDateTimeOffset(value)
        };

    /// <summary>
    /// A DateTime of Unspecified kind is taken as already UTC and is not shifted, while a Local one
    /// is converted. For example, 10:00 Unspecified becomes 10:00Z, but 10:00 Local on a UTC+2
    /// machine becomes 08:00Z. Without the SpecifyKind step, the DateTimeOffset constructor would
    /// treat Unspecified as local time.
    /// </summary>
    public static MxValue ToMxValue(this DateTime value)
        => new DateTimeOffset(value.Kind == DateTimeKind.Unspecified
            ? DateTime.SpecifyKind(value, DateTimeKind.Utc)
            : value.ToUniversalTime()).ToMxValue();

    public static MxValue ToMxValue(this IReadOnlyList<bool> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new BoolArray();
        // The list is copied into the repeated field, so later changes to the caller's list do not
        // reach the message. An empty list yields an array with dimension 0.
        array.Values.Add(values);
        return CreateArrayValue(MxDataType.Boolean, "VT_ARRAY|VT_BOOL", values.Count, new MxArray
        {
            ElementDataType = MxDataType.Boolean,
            VariantType = "VT_ARRAY|VT_BOOL",
            BoolValues = array
        });
    }

    public static MxValue ToMxValue(this IReadOnlyList<int> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new Int32Array();
        array.Values.Add(values);
        return CreateArrayValue(MxDataType.Integer, "VT_ARRAY|VT_I4", values.Count, new MxArray
        {
            ElementDataType = MxDataType.Integer,
            VariantType = "VT_ARRAY|VT_I4",
            Int32Values = array
        });
    }

    /// <summary>
    /// As with the scalar long, DataType stays Integer while elements go into Int64Values under
    /// VT_ARRAY|VT_I8.
    /// </summary>
    public static MxValue ToMxValue(this IReadOnlyList<long> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new Int64Array();
        array.Values.Add(values);
        return CreateArrayValue(MxDataType.Integer, "VT_ARRAY|VT_I8", values.Count, new MxArray
        {
            ElementDataType = MxDataType.Integer,
            VariantType = "VT_ARRAY|VT_I8",
            Int64Values = array
        });
    }

    public static MxValue ToMxValue(this IReadOnlyList<float> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new FloatArray();
        array.Values.Add(values);
        return CreateArrayValue(MxDataType.Float, "VT_ARRAY|VT_R4", values.Count, new MxArray
        {
            ElementDataType = MxDataType.Float,
            VariantType = "VT_ARRAY|VT_R4",
            FloatValues = array
        });
    }

    public static MxValue ToMxValue(this IReadOnlyList<double> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new DoubleArray();
        array.Values.Add(values);
        return CreateArrayValue(MxDataType.Double, "VT_ARRAY|VT_R8", values.Count, new MxArray
        {
            ElementDataType = MxDataType.Double,
            VariantType = "VT_ARRAY|VT_R8",
            DoubleValues = array
        });
    }

    public static MxValue ToMxValue(this IReadOnlyList<string> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new StringArray();
        array.Values.Add(values);
        return CreateArrayValue(MxDataType.String, "VT_ARRAY|VT_BSTR", values.Count, new MxArray
        {
            ElementDataType = MxDataType.String,
            VariantType = "VT_ARRAY|VT_BSTR",
            StringValues = array
        });
    }

    public static MxValue ToMxValue(this IReadOnlyList<DateTimeOffset> values)
    {
        ArgumentNullException.ThrowIfNull(values);
        var array = new TimestampArray();
        // Each element goes through the same UTC conversion as the scalar overload, so per-element
        // offsets are dropped.
        array.Values.Add(values.Select(Timestamp.FromDateTimeOffset));
        return CreateArrayValue(MxDataType.Time, "VT_ARRAY|VT_DATE", values.Count, new MxArray
        {
            ElementDataType = MxDataType.Time,
            VariantType = "VT_ARRAY|VT_DATE",
            TimestampValues = array
        });
    }

    /// <summary>
    /// Returns the camelCase name of the oneof field; when nothing is set, IsNull chooses nullValue
    /// over unspecified. A long converts to int64Value and an int to int32Value even though both
    /// carry DataType Integer, so this value, not DataType, tells the two apart.
    /// </summary>
    public static string GetProjectionKind(this MxValue value)
    {
        ArgumentNullException.ThrowIfNull(value);
        return value.KindCase switch
        {
            MxValue.KindOneofCase.BoolValue => "boolValue",
            MxValue.KindOneofCase.Int32Value => "int32Value",
            MxValue.KindOneofCase.Int64Value => "int64Value",
            MxValue.KindOneofCase.FloatValue => "floatValue",
            MxValue.KindOneofCase.DoubleValue => "doubleValue",
            MxValue.KindOneofCase.StringValue => "stringValue",
            MxValue.KindOneofCase.TimestampValue => "timestampValue",
            MxValue.KindOneofCase.ArrayValue => "arrayValue",
            MxValue.KindOneofCase.RawValue => "rawValue",
            _ => value.IsNull ? "nullValue" : "unspecified"
        };
    }

    /// <summary>
    /// Scalars come back boxed, arrays as flat typed CLR arrays and raw bytes as a new byte[]. When
    /// no slot is set, a null-flagged value returns null, but any other value returns the MxValue
    /// itself, so callers may get the message back instead of a CLR value.
    /// </summary>
    public static object? ToClrValue(this MxValue value)
    {
        ArgumentNullException.ThrowIfNull(value);
        return value.KindCase switch
        {
            MxValue.KindOneofCase.BoolValue => value.BoolValue,
            MxValue.KindOneofCase.Int32Value => value.Int32Value,
            MxValue.KindOneofCase.Int64Value => value.Int64Value,
            MxValue.KindOneofCase.FloatValue => value.FloatValue,
            MxValue.KindOneofCase.DoubleValue => value.DoubleValue,
            MxValue.KindOneofCase.StringValue => value.StringValue,
            MxValue.KindOneofCase.TimestampValue => value.TimestampValue.ToDateTimeOffset(),
            MxValue.KindOneofCase.ArrayValue => value.ArrayValue.ToClrArrayValue(),
            MxValue.KindOneofCase.RawValue => value.RawValue.ToByteArray(),
            _ => value.IsNull ? null : value
        };
    }

    /// <summary>
    /// Dimensions are ignored, so the result is always one-dimensional: an Int32Values array of 1,
    /// 2, 3 becomes int[] {1, 2, 3}. Raw elements become a byte[][], timestamps become
    /// DateTimeOffset values at offset zero, and an unset case returns null.
    /// </summary>
    public static object? ToClrArrayValue(this MxArray array)
    {
        ArgumentNullException.ThrowIfNull(array);
        return array.ValuesCase switch
        {
            MxArray.ValuesOneofCase.BoolValues => array.BoolValues.Values.ToArray(),
            MxArray.ValuesOneofCase.Int32Values => array.Int32Values.Values.ToArray(),
            MxArray.ValuesOneofCase.Int64Values => array.Int64Values.Values.ToArray(),
            MxArray.ValuesOneofCase.FloatValues => array.FloatValues.Values.ToArray(),
            MxArray.ValuesOneofCase.DoubleValues => array.DoubleValues.Values.ToArray(),
            MxArray.ValuesOneofCase.StringValues => array.StringValues.Values.ToArray(),
            MxArray.ValuesOneofCase.TimestampValues => array.TimestampValues.Values.Select(timestamp => timestamp.ToDateTimeOffset()).ToArray(),
            MxArray.ValuesOneofCase.RawValues => array.RawValues.Values.Select(value => value.ToByteArray()).ToArray(),
            _ => null
        };
    }

    /// <summary>
    /// Builds an Unknown-typed value whose bytes are copied by ByteString.CopyFrom, so later edits
    /// to the caller's array do not change it. A null variant type or diagnostic becomes an empty
    /// string, and rawDataType defaults to 0.
    /// </summary>
    public static MxValue ToRawMxValue(byte[] value, string? variantType, string? rawDiagnostic, int rawDataType = 0)
    {
        ArgumentNullException.ThrowIfNull(value);

        return new MxValue
        {
            DataType = MxDataType.Unknown,
            VariantType = variantType ?? string.Empty,
            RawDiagnostic = rawDiagnostic ?? string.Empty,
            RawDataType = rawDataType,
            RawValue = ByteString.CopyFrom(value)
        };
    }

    private static MxValue CreateArrayValue(MxDataType dataType, string? variantType, int length, MxArray array)
    {
        // This appends to the passed MxArray rather than to a copy, recording its only dimension;
        // the callers pass values.Count, so a five-element list gets dimension 5.
        array.Dimensions.Add((uint)length);
        return new MxValue
        {
            DataType = dataType,
            VariantType = variantType,
            ArrayValue = array
        };
    }
}
