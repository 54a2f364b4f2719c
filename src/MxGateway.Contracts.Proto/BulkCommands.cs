/*
 * Defines three protocol buffer message types for bulk requests. WriteSecured2BulkCommand holds a
 * server handle and a list of WriteSecured2BulkEntry items, each carrying an item handle, two user
 * ids and two optional MxValue submessages. ReadBulkCommand holds a server handle, a list of tag
 * address strings and a timeout in milliseconds. Serialization runs WriteTo into InternalWriteTo,
 * which emits the set fields in field-number order and then any preserved unknown fields. Parsing
 * runs Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, which loops over tags. Zero
 * scalars and null submessages are never written, so they read back as defaults.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace MxGateway.Contracts.Proto;

/// <summary>
/// Batch write request: one ServerHandle shared by every entry, plus the Entries list sent as
/// repeated field 2. The debugger shows the JSON text that ToString produces.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class WriteSecured2BulkCommand : global::Google.Protobuf.IMessage<WriteSecured2BulkCommand>, global::Google.Protobuf.IBufferMessage
{
    /// <summary>
    /// Shared parser whose factory creates an empty command for each parse, so parsing never
    /// mutates a shared instance.
    /// </summary>
    private static readonly global::Google.Protobuf.MessageParser<WriteSecured2BulkCommand> _parser = new(() => new WriteSecured2BulkCommand());
    /// <summary>
    /// Codec for Entries. Tag 18 is field 2 with wire type 2 (2 &lt;&lt; 3 | 2), so each entry is
    /// written and read as its own length-delimited record using the entry's parser.
    /// </summary>
    private static readonly global::Google.Protobuf.FieldCodec<WriteSecured2BulkEntry> _repeated_entries_codec = global::Google.Protobuf.FieldCodec.ForMessage(18, global::MxGateway.Contracts.Proto.WriteSecured2BulkEntry.Parser);
    /// <summary>
    /// Holds fields whose numbers this type does not know. It stays null until one is read, which
    /// lets WriteTo, CalculateSize and Equals skip it. When present it is written back out, so such
    /// fields survive a parse-and-reserialize round trip.
    /// </summary>
    private global::Google.Protobuf.UnknownFieldSet? _unknownFields;

    /// <summary>Field number for the "server_handle" field.</summary>
    public const int ServerHandleFieldNumber = 1;

    /// <summary>Field number for the "entries" field.</summary>
    public const int EntriesFieldNumber = 2;

    /// <summary>
    /// Zero means unset here: it is not written, not hashed and not copied by MergeFrom.
    /// </summary>
    private int serverHandle_;

    /// <summary>
    /// Gets the parser.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.MessageParser<WriteSecured2BulkCommand> Parser { get { return _parser; } }

    /// <summary>Gets the descriptor.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
        // Index 42 into the reflection descriptor's message types. It must match this message's
        // position there, or reflection users such as JsonFormatter would read the wrong schema.
        get { return global::MxGateway.Contracts.Proto.MxaccessGatewayReflection.Descriptor.MessageTypes[42]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
        get { return Descriptor; }
    }

    /// <summary>
    /// Created once and exposed through Entries without a setter, so callers fill the list in
    /// place; it is never null.
    /// </summary>
    private readonly global::Google.Protobuf.Collections.RepeatedField<global::MxGateway.Contracts.Proto.WriteSecured2BulkEntry> entries_ = new global::Google.Protobuf.Collections.RepeatedField<global::MxGateway.Contracts.Proto.WriteSecured2BulkEntry>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public WriteSecured2BulkCommand() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public WriteSecured2BulkCommand(WriteSecured2BulkCommand other) : this() {
        // The scalar is copied, while the list and unknown fields are cloned, so adding or
        // removing entries in one command does not change the other.
        serverHandle_ = other.serverHandle_;
        entries_ = other.entries_.Clone();
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public WriteSecured2BulkCommand Clone() {
        // Goes through the copy constructor, so it copies exactly what that constructor copies.
        return new WriteSecured2BulkCommand(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ServerHandle {
        get { return serverHandle_; }
        set {
            serverHandle_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.Collections.RepeatedField<global::MxGateway.Contracts.Proto.WriteSecured2BulkEntry> Entries {
        // There is no setter; to replace the contents, use Clear and Add rather than assigning a
        // new list.
        get { return entries_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object? other) {
        // Any object that is not a WriteSecured2BulkCommand, including null, becomes null through
        // the as cast and so compares unequal.
        return Equals(other as WriteSecured2BulkCommand);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(WriteSecured2BulkCommand? other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (ServerHandle != other.ServerHandle) return false;
        // Entries compare element by element in order, so the same entries in a different order
        // make the commands unequal. Unknown fields must also match.
        if(!entries_.Equals(other.entries_)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        // Starts at 1 and XORs in each field. A zero ServerHandle is skipped, in line with zero
        // meaning unset, so equal messages hash equally.
        int hash = 1;
        if (ServerHandle != 0) hash ^= ServerHandle.GetHashCode();
        hash ^= entries_.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
        // Renders the message as JSON for logs and the debugger display; this is separate from the
        // binary wire format.
        return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
        // Hands off to the stream, which calls InternalWriteTo below with a WriteContext.
        output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output) {
        // Tag 8 is field 1 with the varint wire type (1 << 3 | 0). A handle of 0 is omitted
        // entirely.
        if (ServerHandle != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(ServerHandle);
        }
        // Writes one tag-18 record per entry; an empty list adds no bytes.
        this.entries_.WriteTo(ref output, _repeated_entries_codec);
        // Unknown fields go last, after the known ones in field-number order.
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
        // Must agree byte for byte with InternalWriteTo, because this result is used for buffer
        // sizes and length prefixes.
        int size = 0;
        if (ServerHandle != 0) {
            // The tag for field 1 fits in one byte, hence the 1 +. For example, ServerHandle 300
            // is a two-byte varint, giving 3. A negative handle is sign-extended to a ten-byte
            // varint, giving 11.
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(ServerHandle);
        }
        // Covers each entry's tag byte, its length prefix and its body.
        size += entries_.CalculateSize(_repeated_entries_codec);
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(WriteSecured2BulkCommand other) {
        // A null source is ignored rather than throwing.
        if (other == null) {
            return;
        }
        // Nonzero scalars overwrite. A zero in other leaves the current value as it is, so merging
        // can never reset ServerHandle to 0.
        if (other.ServerHandle != 0) {
            ServerHandle = other.ServerHandle;
        }
        // Entries are appended, not replaced: merging a command with 2 entries into one with 3
        // leaves 5.
        entries_.Add(other.entries_);
        // Unknown fields from both messages are combined.
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
        // Hands off to the stream, which calls InternalMergeFrom. Fields already set are kept
        // unless the input sets them again.
        input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input) {
        uint tag;
        // ReadTag returns 0 at the end of this message's bytes, which ends the loop.
        while ((tag = input.ReadTag()) != 0) {
        // The low three bits of a tag hold the wire type, and 4 is the end-group marker.
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        // Whole tags are matched, so a known field number that arrives with an unexpected wire
        // type falls to default and is kept as an unknown field.
        switch(tag) {
            default:
              _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 8: {
              // A repeated occurrence overwrites, so the last value on the wire wins. Unlike
              // MergeFrom(other), a zero read here is assigned.
              ServerHandle = input.ReadInt32();
              break;
            }
            case 18: {
              // Each tag-18 record appends one entry, parsed with the codec.
              entries_.AddEntriesFrom(ref input, _repeated_entries_codec);
              break;
            }
        }
        }
    }
}

/// <summary>
/// One item of a WriteSecured2BulkCommand: three int32 fields and two optional MxValue submessages,
/// numbered 1 to 5.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class WriteSecured2BulkEntry : global::Google.Protobuf.IMessage<WriteSecured2BulkEntry>, global::Google.Protobuf.IBufferMessage
{
    private static readonly global::Google.Protobuf.MessageParser<WriteSecured2BulkEntry> _parser = new(() => new WriteSecured2BulkEntry());
    private global::Google.Protobuf.UnknownFieldSet? _unknownFields;

    /// <summary>Field number for the "item_handle" field.</summary>
    public const int ItemHandleFieldNumber = 1;

    /// <summary>Field number for the "current_user_id" field.</summary>
    public const int CurrentUserIdFieldNumber = 2;

    /// <summary>Field number for the "verifier_user_id" field.</summary>
    public const int VerifierUserIdFieldNumber = 3;

    /// <summary>Field number for the "value" field.</summary>
    public const int ValueFieldNumber = 4;

    /// <summary>Field number for the "timestamp_value" field.</summary>
    public const int TimestampValueFieldNumber = 5;

    /// <summary>
    /// Scalars where zero means unset, as in the command: such fields are neither written nor
    /// merged.
    /// </summary>
    private int itemHandle_;
    private int currentUserId_;
    private int verifierUserId_;
    /// <summary>
    /// Submessages stay null until set or read. Null means absent, and that is what keeps fields 4
    /// and 5 off the wire.
    /// </summary>
    private global::MxGateway.Contracts.Proto.MxValue? value_;
    private global::MxGateway.Contracts.Proto.MxValue? timestampValue_;

    /// <summary>
    /// Gets the parser.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.MessageParser<WriteSecured2BulkEntry> Parser { get { return _parser; } }

    /// <summary>Gets the descriptor.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
        // Index 43, the slot after the command's 42. It must match this message's position in the
        // descriptor.
        get { return global::MxGateway.Contracts.Proto.MxaccessGatewayReflection.Descriptor.MessageTypes[43]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
        get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public WriteSecured2BulkEntry() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public WriteSecured2BulkEntry(WriteSecured2BulkEntry other) : this() {
        itemHandle_ = other.itemHandle_;
        currentUserId_ = other.currentUserId_;
        verifierUserId_ = other.verifierUserId_;
        // Submessages are cloned, not shared, and a null source stays null.
        value_ = other.value_ != null ? other.value_.Clone() : null;
        timestampValue_ = other.timestampValue_ != null ? other.timestampValue_.Clone() : null;
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public WriteSecured2BulkEntry Clone() {
        return new WriteSecured2BulkEntry(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ItemHandle {
        get { return itemHandle_; }
        set {
            itemHandle_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CurrentUserId {
        get { return currentUserId_; }
        set {
            currentUserId_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int VerifierUserId {
        get { return verifierUserId_; }
        set {
            verifierUserId_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::MxGateway.Contracts.Proto.MxValue Value {
        // Returns null when field 4 is absent, because value_ starts as null.
        get { return value_; }
        set {
            value_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::MxGateway.Contracts.Proto.MxValue TimestampValue {
        // Returns null when field 5 is absent, in the same way as Value.
        get { return timestampValue_; }
        set {
            timestampValue_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object? other) {
        return Equals(other as WriteSecured2BulkEntry);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(WriteSecured2BulkEntry? other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (ItemHandle != other.ItemHandle) return false;
        if (CurrentUserId != other.CurrentUserId) return false;
        if (VerifierUserId != other.VerifierUserId) return false;
        // object.Equals treats two nulls as equal and a null against a set value as unequal.
        // Otherwise it defers to MxValue's own equality.
        if (!object.Equals(Value, other.Value)) return false;
        if (!object.Equals(TimestampValue, other.TimestampValue)) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        int hash = 1;
        if (ItemHandle != 0) hash ^= ItemHandle.GetHashCode();
        if (CurrentUserId != 0) hash ^= CurrentUserId.GetHashCode();
        if (VerifierUserId != 0) hash ^= VerifierUserId.GetHashCode();
        // Submessages add to the hash only when they are present.
        if (value_ != null) hash ^= Value.GetHashCode();
        if (timestampValue_ != null) hash ^= TimestampValue.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
        return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
        output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output) {
        // Tags 8, 16 and 24 are fields 1 to 3 as varints. Tags 34 and 42 are fields 4 and 5 as
        // length-delimited messages (4 << 3 | 2 and 5 << 3 | 2).
        if (ItemHandle != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(ItemHandle);
        }
        if (CurrentUserId != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(CurrentUserId);
        }
        if (VerifierUserId != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(VerifierUserId);
        }
        if (value_ != null) {
            output.WriteRawTag(34);
            // WriteMessage writes the length prefix first and then the MxValue body.
            output.WriteMessage(Value);
        }
        if (timestampValue_ != null) {
            output.WriteRawTag(42);
            output.WriteMessage(TimestampValue);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
        // Each present field costs one tag byte plus its payload; the order and conditions mirror
        // InternalWriteTo.
        int size = 0;
        if (ItemHandle != 0) {
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(ItemHandle);
        }
        if (CurrentUserId != 0) {
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(CurrentUserId);
        }
        if (VerifierUserId != 0) {
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(VerifierUserId);
        }
        if (value_ != null) {
            // ComputeMessageSize includes the length prefix. For example, an MxValue with a 5-byte
            // body costs 1 + 1 + 5 = 7.
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(Value);
        }
        if (timestampValue_ != null) {
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeMessageSize(TimestampValue);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(WriteSecured2BulkEntry other) {
        if (other == null) {
            return;
        }
        // Scalars follow the same nonzero-overwrites rule as the command's MergeFrom.
        if (other.ItemHandle != 0) {
            ItemHandle = other.ItemHandle;
        }
        if (other.CurrentUserId != 0) {
            CurrentUserId = other.CurrentUserId;
        }
        if (other.VerifierUserId != 0) {
            VerifierUserId = other.VerifierUserId;
        }
        // Submessages merge recursively instead of being replaced. A missing target is first
        // created empty, and then other's fields are merged into it.
        if (other.value_ != null) {
            if (value_ == null) {
                Value = new global::MxGateway.Contracts.Proto.MxValue();
            }
            Value.MergeFrom(other.Value);
        }
        if (other.timestampValue_ != null) {
            if (timestampValue_ == null) {
                TimestampValue = new global::MxGateway.Contracts.Proto.MxValue();
            }
            TimestampValue.MergeFrom(other.TimestampValue);
        }
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
        // Parsing into an existing entry merges over its current fields instead of starting fresh.
        input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        // Tags 8, 16 and 24 carry the ints; tags 34 and 42 carry the submessages.
        switch(tag) {
            default:
              _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 8: {
              ItemHandle = input.ReadInt32();
              break;
            }
            case 16: {
              CurrentUserId = input.ReadInt32();
              break;
            }
            case 24: {
              VerifierUserId = input.ReadInt32();
              break;
            }
            case 34: {
              // If field 4 appears twice, the second occurrence merges into the first MxValue
              // rather than replacing it, which matches MergeFrom(other).
              if (value_ == null) {
                Value = new global::MxGateway.Contracts.Proto.MxValue();
              }
              input.ReadMessage(Value);
              break;
            }
            case 42: {
              // Field 5 uses the same create-then-merge pattern as field 4.
              if (timestampValue_ == null) {
                TimestampValue = new global::MxGateway.Contracts.Proto.MxValue();
              }
              input.ReadMessage(TimestampValue);
              break;
            }
        }
        }
    }
}

/// <summary>
/// Bulk read request: a server handle, tag addresses as repeated string field 2, and a timeout in
/// milliseconds as unsigned field 3.
/// </summary>
[global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class ReadBulkCommand : global::Google.Protobuf.IMessage<ReadBulkCommand>, global::Google.Protobuf.IBufferMessage
{
    private static readonly global::Google.Protobuf.MessageParser<ReadBulkCommand> _parser = new(() => new ReadBulkCommand());
    /// <summary>
    /// Tag 18 is field 2 with the length-delimited wire type, so each address is written as its own
    /// UTF-8 string record.
    /// </summary>
    private static readonly global::Google.Protobuf.FieldCodec<string> _repeated_tagAddresses_codec = global::Google.Protobuf.FieldCodec.ForString(18);
    private global::Google.Protobuf.UnknownFieldSet? _unknownFields;

    /// <summary>Field number for the "server_handle" field.</summary>
    public const int ServerHandleFieldNumber = 1;

    /// <summary>Field number for the "tag_addresses" field.</summary>
    public const int TagAddressesFieldNumber = 2;

    /// <summary>Field number for the "timeout_ms" field.</summary>
    public const int TimeoutMsFieldNumber = 3;

    private int serverHandle_;
    /// <summary>
    /// Unsigned, so a negative timeout cannot be expressed. A value of 0 is not written and reads
    /// back as 0.
    /// </summary>
    private uint timeoutMs_;

    /// <summary>
    /// Gets the parser.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.MessageParser<ReadBulkCommand> Parser { get { return _parser; } }

    /// <summary>Gets the descriptor.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor {
        // Index 44 in the descriptor's message types; it must match this message's position there.
        get { return global::MxGateway.Contracts.Proto.MxaccessGatewayReflection.Descriptor.MessageTypes[44]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor {
        get { return Descriptor; }
    }

    /// <summary>
    /// Always a list, never null, and exposed through TagAddresses without a setter.
    /// </summary>
    private readonly global::Google.Protobuf.Collections.RepeatedField<string> tagAddresses_ = new global::Google.Protobuf.Collections.RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReadBulkCommand() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReadBulkCommand(ReadBulkCommand other) : this() {
        serverHandle_ = other.serverHandle_;
        // The address list is cloned. Strings are immutable, so the copy's addresses cannot change
        // under it.
        tagAddresses_ = other.tagAddresses_.Clone();
        timeoutMs_ = other.timeoutMs_;
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ReadBulkCommand Clone() {
        return new ReadBulkCommand(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int ServerHandle {
        get { return serverHandle_; }
        set {
            serverHandle_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.Collections.RepeatedField<string> TagAddresses {
        get { return tagAddresses_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public uint TimeoutMs {
        get { return timeoutMs_; }
        set {
            timeoutMs_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object? other) {
        return Equals(other as ReadBulkCommand);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ReadBulkCommand? other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (ServerHandle != other.ServerHandle) return false;
        // Addresses compare in order, so the same addresses in a different order make the commands
        // unequal.
        if(!tagAddresses_.Equals(other.tagAddresses_)) return false;
        if (TimeoutMs != other.TimeoutMs) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
        int hash = 1;
        if (ServerHandle != 0) hash ^= ServerHandle.GetHashCode();
        hash ^= tagAddresses_.GetHashCode();
        if (TimeoutMs != 0) hash ^= TimeoutMs.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
        return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
        output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output) {
        if (ServerHandle != 0) {
            output.WriteRawTag(8);
            output.WriteInt32(ServerHandle);
        }
        // Written between fields 1 and 3 to keep the output in field-number order; an empty list
        // adds no bytes.
        this.tagAddresses_.WriteTo(ref output, _repeated_tagAddresses_codec);
        if (TimeoutMs != 0) {
            output.WriteRawTag(24);
            // Written as an unsigned varint. For example, 1000 takes two bytes, so the field costs
            // 3 with its tag.
            output.WriteUInt32(TimeoutMs);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
        int size = 0;
        if (ServerHandle != 0) {
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(ServerHandle);
        }
        // Each address costs one tag byte, a length varint and its UTF-8 bytes. For example, "ab"
        // costs 1 + 1 + 2 = 4.
        size += tagAddresses_.CalculateSize(_repeated_tagAddresses_codec);
        if (TimeoutMs != 0) {
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeUInt32Size(TimeoutMs);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ReadBulkCommand other) {
        if (other == null) {
            return;
        }
        if (other.ServerHandle != 0) {
            ServerHandle = other.ServerHandle;
        }
        // Addresses are appended, so duplicates across merged commands are all kept.
        tagAddresses_.Add(other.tagAddresses_);
        // A zero timeout in other does not clear an existing one.
        if (other.TimeoutMs != 0) {
            TimeoutMs = other.TimeoutMs;
        }
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(global::Google.Protobuf.CodedInputStream input) {
        // Reading into a command that already has addresses appends to them.
        input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
            default:
              _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 8: {
              ServerHandle = input.ReadInt32();
              break;
            }
            case 18: {
              // Each tag-18 record appends one string; repeated addresses on the wire are all
              // kept.
              tagAddresses_.AddEntriesFrom(ref input, _repeated_tagAddresses_codec);
              break;
            }
            case 24: {
              // ReadUInt32 decodes the varint. As with the other scalars, a later occurrence
              // replaces an earlier one.
              TimeoutMs = input.ReadUInt32();
              break;
            }
        }
        }
    }
}
