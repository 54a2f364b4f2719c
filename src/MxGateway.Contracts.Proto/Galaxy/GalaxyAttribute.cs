/*
 * Holds one Galaxy attribute record as a protocol buffers message with eleven scalar fields, and
 * converts it to and from the protobuf binary wire format. Parsing goes through Parser or
 * MergeFrom(CodedInputStream), which hand off to InternalMergeFrom. Writing goes through WriteTo,
 * which hands off to InternalWriteTo, and CalculateSize predicts the byte count that
 * InternalWriteTo will produce. A field left at zero, false or an empty string is skipped when
 * writing, hashing and merging, so it reads back the same as a field that was never set. Fields
 * this message does not recognise are kept in _unknownFields and written out again.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace MxGateway.Contracts.Proto.Galaxy {

#region Messages
/// <summary>
/// The debugger shows an instance through ToString, which gives its JSON form. The class is sealed,
/// and every field is a plain scalar or string, so copying and comparing work field by field.
/// Adding a field means updating the copy constructor, Equals, GetHashCode, InternalWriteTo,
/// CalculateSize, both MergeFrom overloads and the parse switch together.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
public sealed class GalaxyAttribute : pb::IMessage<GalaxyAttribute>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared parser whose factory starts each parse from an empty instance. Parsed values are merged
  /// into that instance, so omitted fields keep their defaults.
  /// </summary>
  private static readonly pb::MessageParser<GalaxyAttribute> _parser = new pb::MessageParser<GalaxyAttribute>(() => new GalaxyAttribute());
  /// <summary>
  /// Stays null until parsing or merging meets a field number not handled below. Each later step
  /// checks for null before using it.
  /// </summary>
  private global::Google.Protobuf.UnknownFieldSet _unknownFields;
  /// <summary>
  /// Each field number is combined with a wire type to form a tag: tag = (number &lt;&lt; 3) | wire
  /// type. For example, field 1 as a length-delimited string gives (1 &lt;&lt; 3) | 2 = 10, which
  /// is the tag used in InternalWriteTo and in the parse switch.
  /// </summary>
  public const int AttributeNameFieldNumber = 1;
  /// <summary>
  /// The string fields start as empty strings and their setters reject null, so the getters never
  /// return null. This lets Length checks elsewhere run without a null test.
  /// </summary>
  private string attributeName_ = "";
  public const int FullTagReferenceFieldNumber = 2;
  private string fullTagReference_ = "";
  public const int MxDataTypeFieldNumber = 3;
  private int mxDataType_;
  public const int DataTypeNameFieldNumber = 4;
  private string dataTypeName_ = "";
  public const int IsArrayFieldNumber = 5;
  private bool isArray_;
  public const int ArrayDimensionFieldNumber = 6;
  private int arrayDimension_;
  /// <summary>
  /// A zero ArrayDimension is never written, so on the wire it looks the same as an absent one.
  /// Field 7 is a separate bool that is encoded and merged on its own, independent of field 6.
  /// </summary>
  public const int ArrayDimensionPresentFieldNumber = 7;
  private bool arrayDimensionPresent_;
  public const int MxAttributeCategoryFieldNumber = 8;
  private int mxAttributeCategory_;
  public const int SecurityClassificationFieldNumber = 9;
  private int securityClassification_;
  public const int IsHistorizedFieldNumber = 10;
  private bool isHistorized_;
  public const int IsAlarmFieldNumber = 11;
  private bool isAlarm_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public static pb::MessageParser<GalaxyAttribute> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up entry 9 in the message list of the GalaxyRepositoryReflection file descriptor. The
    // index depends on where this message sits in that list.
    get { return global::MxGateway.Contracts.Proto.Galaxy.GalaxyRepositoryReflection.Descriptor.MessageTypes[9]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public GalaxyAttribute() {
  }

  /// <summary>
  /// Copies every field value. Strings are immutable, so sharing them is fine, but the
  /// unknown-field set is cloned so the copy and the source do not share a mutable set.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public GalaxyAttribute(GalaxyAttribute other) : this() {
    attributeName_ = other.attributeName_;
    fullTagReference_ = other.fullTagReference_;
    mxDataType_ = other.mxDataType_;
    dataTypeName_ = other.dataTypeName_;
    isArray_ = other.isArray_;
    arrayDimension_ = other.arrayDimension_;
    arrayDimensionPresent_ = other.arrayDimensionPresent_;
    mxAttributeCategory_ = other.mxAttributeCategory_;
    securityClassification_ = other.securityClassification_;
    isHistorized_ = other.isHistorized_;
    isAlarm_ = other.isAlarm_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public GalaxyAttribute Clone() {
    return new GalaxyAttribute(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public string AttributeName {
    get { return attributeName_; }
    set {
      // ProtoPreconditions.CheckNotNull throws ArgumentNullException for null. To clear the field,
      // assign an empty string instead.
      attributeName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public string FullTagReference {
    get { return fullTagReference_; }
    set {
      fullTagReference_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public int MxDataType {
    get { return mxDataType_; }
    set {
      // The value is stored as given, with no range check. A negative value is legal, but it costs
      // ten bytes on the wire as an int32 varint.
      mxDataType_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public string DataTypeName {
    get { return dataTypeName_; }
    set {
      dataTypeName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public bool IsArray {
    get { return isArray_; }
    set {
      isArray_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public int ArrayDimension {
    get { return arrayDimension_; }
    set {
      arrayDimension_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public bool ArrayDimensionPresent {
    get { return arrayDimensionPresent_; }
    set {
      arrayDimensionPresent_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public int MxAttributeCategory {
    get { return mxAttributeCategory_; }
    set {
      mxAttributeCategory_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public int SecurityClassification {
    get { return securityClassification_; }
    set {
      securityClassification_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public bool IsHistorized {
    get { return isHistorized_; }
    set {
      isHistorized_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public bool IsAlarm {
    get { return isAlarm_; }
    set {
      isAlarm_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public override bool Equals(object other) {
    // Any object that is not a GalaxyAttribute becomes null through the as cast, so the typed
    // overload returns false for it.
    return Equals(other as GalaxyAttribute);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public bool Equals(GalaxyAttribute other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // String fields are compared with the string != operator, which is ordinal and case-sensitive.
    // For example, "Tag" and "tag" are not equal.
    if (AttributeName != other.AttributeName) return false;
    if (FullTagReference != other.FullTagReference) return false;
    if (MxDataType != other.MxDataType) return false;
    if (DataTypeName != other.DataTypeName) return false;
    if (IsArray != other.IsArray) return false;
    if (ArrayDimension != other.ArrayDimension) return false;
    if (ArrayDimensionPresent != other.ArrayDimensionPresent) return false;
    if (MxAttributeCategory != other.MxAttributeCategory) return false;
    if (SecurityClassification != other.SecurityClassification) return false;
    if (IsHistorized != other.IsHistorized) return false;
    if (IsAlarm != other.IsAlarm) return false;
    // Two messages whose known fields match are still unequal if they carry different unrecognised
    // fields.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public override int GetHashCode() {
    // Only non-default fields are mixed in, so equal messages give equal hashes, and a message
    // with every field at its default hashes to 1.
    int hash = 1;
    if (AttributeName.Length != 0) hash ^= AttributeName.GetHashCode();
    if (FullTagReference.Length != 0) hash ^= FullTagReference.GetHashCode();
    if (MxDataType != 0) hash ^= MxDataType.GetHashCode();
    if (DataTypeName.Length != 0) hash ^= DataTypeName.GetHashCode();
    if (IsArray != false) hash ^= IsArray.GetHashCode();
    if (ArrayDimension != 0) hash ^= ArrayDimension.GetHashCode();
    if (ArrayDimensionPresent != false) hash ^= ArrayDimensionPresent.GetHashCode();
    if (MxAttributeCategory != 0) hash ^= MxAttributeCategory.GetHashCode();
    if (SecurityClassification != 0) hash ^= SecurityClassification.GetHashCode();
    if (IsHistorized != false) hash ^= IsHistorized.GetHashCode();
    if (IsAlarm != false) hash ^= IsAlarm.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo below through IBufferMessage.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in ascending field-number order, and only when non-default. A string is
    // written as tag 10, then a length varint, then its UTF-8 bytes.
    if (AttributeName.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(AttributeName);
    }
    if (FullTagReference.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(FullTagReference);
    }
    if (MxDataType != 0) {
      // Tag 24 is field 3 with varint wire type 0: (3 << 3) | 0. For example, a value of 5 is
      // written as the two bytes 24 and 5.
      output.WriteRawTag(24);
      output.WriteInt32(MxDataType);
    }
    if (DataTypeName.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(DataTypeName);
    }
    if (IsArray != false) {
      // A bool uses the varint wire type, so field 5 becomes tag (5 << 3) | 0 = 40. The true value
      // is written as the single byte 1.
      output.WriteRawTag(40);
      output.WriteBool(IsArray);
    }
    if (ArrayDimension != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(ArrayDimension);
    }
    if (ArrayDimensionPresent != false) {
      output.WriteRawTag(56);
      output.WriteBool(ArrayDimensionPresent);
    }
    if (MxAttributeCategory != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(MxAttributeCategory);
    }
    if (SecurityClassification != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(SecurityClassification);
    }
    if (IsHistorized != false) {
      output.WriteRawTag(80);
      output.WriteBool(IsHistorized);
    }
    if (IsAlarm != false) {
      output.WriteRawTag(88);
      output.WriteBool(IsAlarm);
    }
    // Unrecognised fields are written after all known fields, so their content survives a
    // read-and-write round trip.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public int CalculateSize() {
    // The total must match the bytes InternalWriteTo emits, field for field. For example, an
    // AttributeName of "abc" adds 1 tag byte, 1 length byte and 3 data bytes, which is 5.
    int size = 0;
    if (AttributeName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AttributeName);
    }
    if (FullTagReference.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(FullTagReference);
    }
    if (MxDataType != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MxDataType);
    }
    if (DataTypeName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DataTypeName);
    }
    if (IsArray != false) {
      // A set bool always costs one tag byte plus one value byte, so its size is fixed at 2.
      size += 1 + 1;
    }
    if (ArrayDimension != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ArrayDimension);
    }
    if (ArrayDimensionPresent != false) {
      size += 1 + 1;
    }
    if (MxAttributeCategory != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MxAttributeCategory);
    }
    if (SecurityClassification != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(SecurityClassification);
    }
    if (IsHistorized != false) {
      size += 1 + 1;
    }
    if (IsAlarm != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public void MergeFrom(GalaxyAttribute other) {
    // Merging from null does nothing and leaves this instance unchanged.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite this instance. Merging therefore can never reset a field
    // to zero, false or an empty string; assign the property directly for that.
    if (other.AttributeName.Length != 0) {
      AttributeName = other.AttributeName;
    }
    if (other.FullTagReference.Length != 0) {
      FullTagReference = other.FullTagReference;
    }
    if (other.MxDataType != 0) {
      MxDataType = other.MxDataType;
    }
    if (other.DataTypeName.Length != 0) {
      DataTypeName = other.DataTypeName;
    }
    if (other.IsArray != false) {
      IsArray = other.IsArray;
    }
    if (other.ArrayDimension != 0) {
      ArrayDimension = other.ArrayDimension;
    }
    if (other.ArrayDimensionPresent != false) {
      ArrayDimensionPresent = other.ArrayDimensionPresent;
    }
    if (other.MxAttributeCategory != 0) {
      MxAttributeCategory = other.MxAttributeCategory;
    }
    if (other.SecurityClassification != 0) {
      SecurityClassification = other.SecurityClassification;
    }
    if (other.IsHistorized != false) {
      IsHistorized = other.IsHistorized;
    }
    if (other.IsAlarm != false) {
      IsAlarm = other.IsAlarm;
    }
    // Combines both unknown-field sets. The result stays null only when both sets are null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", "33.5")]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears more
    // than once is simply assigned again, so its last value wins.
    while ((tag = input.ReadTag()) != 0) {
    // The low three bits of a tag hold the wire type, and type 4 marks the end of a group. Reading
    // stops there and leaves the rest of the input to the caller.
    if ((tag & 7) == 4) {
      // Abort on any end group tag.
      return;
    }
    switch(tag) {
        default:
          // Any tag not matched below, including a known field number sent with a different wire
          // type, is stored in _unknownFields rather than rejected.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Values go through the property setters. ReadString returns a string, so the null check
          // in the setter does not throw here.
          AttributeName = input.ReadString();
          break;
        }
        case 18: {
          FullTagReference = input.ReadString();
          break;
        }
        case 24: {
          MxDataType = input.ReadInt32();
          break;
        }
        case 34: {
          DataTypeName = input.ReadString();
          break;
        }
        case 40: {
          IsArray = input.ReadBool();
          break;
        }
        case 48: {
          ArrayDimension = input.ReadInt32();
          break;
        }
        case 56: {
          ArrayDimensionPresent = input.ReadBool();
          break;
        }
        case 64: {
          MxAttributeCategory = input.ReadInt32();
          break;
        }
        case 72: {
          SecurityClassification = input.ReadInt32();
          break;
        }
        case 80: {
          IsHistorized = input.ReadBool();
          break;
        }
        case 88: {
          IsAlarm = input.ReadBool();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
