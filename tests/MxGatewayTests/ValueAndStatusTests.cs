/*
 * Converts CLR values into MxValue protos and back, checking the data type, variant type,
 * projection kind and restored CLR value of each. Scalar values, timestamps, one-dimensional
 * arrays, raw bytes, null values and unset values each get their own case. A last test checks when
 * an MxStatusProxy counts as success and how its diagnostic summary is formatted.
 */
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using MxGateway.Client;
using MxGateway.Contracts.Proto;

namespace MxGatewayTests;

public class ValueAndStatusTests
{
    [Fact]
    public void ScalarsCarryTheSchemaTypes()
    {
        // GetProjectionKind names the value case that is set, and ToClrValue is expected to return
        // the original CLR type.
        Assert.Equal((MxDataType.Boolean, "boolValue", (object?)true), (true.ToMxValue().DataType, true.ToMxValue().GetProjectionKind(), true.ToMxValue().ToClrValue()));
        // int and long share MxDataType.Integer but differ in VariantType (VT_I4 versus VT_I8),
        // which is how 7 and 7L come back as different types.
        Assert.Equal((MxDataType.Integer, "VT_I4", (object?)7), (7.ToMxValue().DataType, 7.ToMxValue().VariantType, 7.ToMxValue().ToClrValue()));
        Assert.Equal((MxDataType.Integer, "VT_I8", (object?)7L), (7L.ToMxValue().DataType, 7L.ToMxValue().VariantType, 7L.ToMxValue().ToClrValue()));
        Assert.Equal((MxDataType.Float, (object?)1.5f), (1.5f.ToMxValue().DataType, 1.5f.ToMxValue().ToClrValue()));
        Assert.Equal((MxDataType.Double, (object?)2.5), (2.5.ToMxValue().DataType, 2.5.ToMxValue().ToClrValue()));
        Assert.Equal((MxDataType.String, (object?)"text"), ("text".ToMxValue().DataType, "text".ToMxValue().ToClrValue()));
        // A null string is rejected outright rather than being turned into a null MxValue.
        Assert.Throws<ArgumentNullException>(() => ((string)null!).ToMxValue());
    }

    [Fact]
    public void DateTimesAreSentAsUtcInstants()
    {
        // The reference instant is 10:00 UTC; every conversion below must read back as this same
        // point in time.
        var instant = new DateTimeOffset(2026, 3, 1, 10, 0, 0, TimeSpan.Zero);
        var local = new DateTime(2026, 3, 1, 10, 0, 0, DateTimeKind.Local);

        Assert.Equal(MxDataType.Time, instant.ToMxValue().DataType);
        Assert.Equal(instant, instant.ToOffset(TimeSpan.FromHours(2)).ToMxValue().ToClrValue());
        // A DateTime whose Kind is Unspecified is taken as UTC, so 10:00 reads back as 10:00Z. A
        // Local one is converted with ToUniversalTime, so it matches only after the same shift.
        Assert.Equal(instant, new DateTime(2026, 3, 1, 10, 0, 0, DateTimeKind.Unspecified).ToMxValue().ToClrValue());
        Assert.Equal(instant, new DateTime(2026, 3, 1, 10, 0, 0, DateTimeKind.Utc).ToMxValue().ToClrValue());
        Assert.Equal(new DateTimeOffset(local.ToUniversalTime()), local.ToMxValue().ToClrValue());
    }

    [Fact]
    public void ArraysRecordOneDimensionAndComeBackAsArrays()
    {
        var ints = new[] { 1, 2, 3 }.ToMxValue();
        var times = new[] { DateTimeOffset.UnixEpoch }.ToMxValue();
        var empty = Array.Empty<string>().ToMxValue();

        // A one-dimensional array stores its length as its only dimension, here 3, and projects as
        // "arrayValue".
        Assert.Equal((MxDataType.Integer, 3u, "arrayValue"), (ints.DataType, ints.ArrayValue.Dimensions.Single(), ints.GetProjectionKind()));
        Assert.Equal(new[] { 1, 2, 3 }, ints.ToClrValue());
        Assert.Equal(new long[] { 4 }, new long[] { 4 }.ToMxValue().ToClrValue());
        Assert.Equal(new[] { true }, new[] { true }.ToMxValue().ToClrValue());
        Assert.Equal(new[] { 0.5f }, new[] { 0.5f }.ToMxValue().ToClrValue());
        Assert.Equal(new[] { 0.25 }, new[] { 0.25 }.ToMxValue().ToClrValue());
        // The array keeps its element type separately, so timestamps inside an array still report
        // MxDataType.Time.
        Assert.Equal(MxDataType.Time, times.ArrayValue.ElementDataType);
        Assert.Equal(new[] { DateTimeOffset.UnixEpoch }, times.ToClrValue());
        // An empty array still records one dimension of 0 and comes back as an empty string[], not
        // null.
        Assert.Equal(0u, empty.ArrayValue.Dimensions.Single());
        Assert.Empty((string[])empty.ToClrValue()!);
        // An MxArray with no values set gives null, while raw values come back as an array of byte
        // arrays.
        Assert.Null(new MxArray().ToClrArrayValue());
        Assert.Equal(new[] { new byte[] { 9 } }, new MxArray { RawValues = new RawArray { Values = { ByteString.CopyFrom(9) } } }.ToClrArrayValue());
    }

    [Fact]
    public void RawAndEmptyValues()
    {
        var bytes = new byte[] { 1, 2 };
        var raw = MxValueExtensions.ToRawMxValue(bytes, null, "struct", 16);
        // Changing the caller's buffer after conversion must not affect the stored bytes, which
        // still read back as {1, 2}.
        bytes[0] = 9;

        // A raw value reports MxDataType.Unknown and keeps the raw data type number 16 exactly as
        // it was passed in.
        Assert.Equal((MxDataType.Unknown, 16, "rawValue"), (raw.DataType, raw.RawDataType, raw.GetProjectionKind()));
        Assert.Equal(new byte[] { 1, 2 }, raw.ToClrValue());
        Assert.Equal("nullValue", new MxValue { IsNull = true }.GetProjectionKind());
        Assert.Null(new MxValue { IsNull = true }.ToClrValue());
        var unset = new MxValue { DataType = MxDataType.NoData };
        Assert.Equal("unspecified", unset.GetProjectionKind());
        // A NoData value with nothing set projects as "unspecified", and ToClrValue returns the
        // same MxValue instance.
        Assert.Same(unset, unset.ToClrValue());
    }

    [Fact]
    public void StatusSuccessNeedsBothFlagAndCategory()
    {
        // Success needs Success equal to 1 and category Ok together; Pending with the flag set
        // fails, and so does Ok without the flag.
        Assert.True(new MxStatusProxy { Success = 1, Category = MxStatusCategory.Ok }.IsSuccess());
        Assert.False(new MxStatusProxy { Success = 1, Category = MxStatusCategory.Pending }.IsSuccess());
        Assert.False(new MxStatusProxy { Success = 0, Category = MxStatusCategory.Ok }.IsSuccess());
        // The summary format is "<Category> by <DetectedBy>; detail=<Detail>; <text>".
        Assert.Equal("SecurityError by RequestingNmx; detail=3; denied",
            new MxStatusProxy { Category = MxStatusCategory.SecurityError, DetectedBy = MxStatusSource.RequestingNmx, Detail = 3, DiagnosticText = "denied" }.ToDiagnosticSummary());
    }
}
