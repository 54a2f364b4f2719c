#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace MxGateway.Contracts.Proto {

  #region Enums
  /// <summary>
  /// Protocol-level categories that do not describe a specific MXAccess operation.
  /// </summary>
  public enum ProtocolStatusCode {
    /// <summary>
    /// Zero is the proto3 default, so a field that was never set reads back as Unspecified. Success
    /// has to be set explicitly as Ok (1).
    /// </summary>
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_OK")] Ok = 1,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_INVALID_REQUEST")] InvalidRequest = 2,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_SESSION_NOT_FOUND")] SessionNotFound = 3,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_SESSION_NOT_READY")] SessionNotReady = 4,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_WORKER_UNAVAILABLE")] WorkerUnavailable = 5,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_TIMEOUT")] Timeout = 6,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_CANCELED")] Canceled = 7,
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_PROTOCOL_VIOLATION")] ProtocolViolation = 8,
    /// <summary>
    /// Under proto3 rules, a number above 9 from a newer peer is kept as a raw integer cast to this
    /// enum rather than rejected. Switches over it need a default branch.
    /// </summary>
    [pbr::OriginalName("PROTOCOL_STATUS_CODE_MXACCESS_FAILURE")] MxaccessFailure = 9,
  }

  /// <summary>
  /// Mirrors the category enum carried in nMXSvc.LmxProxyStatusCategory.
  /// </summary>
  public enum MxStatusCategory {
    /// <summary>
    /// Unspecified (0) and Unknown (1) are separate values, so "not set" and "set but unknown" can
    /// be told apart on the wire.
    /// </summary>
    [pbr::OriginalName("MX_STATUS_CATEGORY_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("MX_STATUS_CATEGORY_UNKNOWN")] Unknown = 1,
    [pbr::OriginalName("MX_STATUS_CATEGORY_OK")] Ok = 2,
    [pbr::OriginalName("MX_STATUS_CATEGORY_PENDING")] Pending = 3,
    [pbr::OriginalName("MX_STATUS_CATEGORY_WARNING")] Warning = 4,
    [pbr::OriginalName("MX_STATUS_CATEGORY_COMMUNICATION_ERROR")] CommunicationError = 5,
    [pbr::OriginalName("MX_STATUS_CATEGORY_CONFIGURATION_ERROR")] ConfigurationError = 6,
    [pbr::OriginalName("MX_STATUS_CATEGORY_OPERATIONAL_ERROR")] OperationalError = 7,
    [pbr::OriginalName("MX_STATUS_CATEGORY_SECURITY_ERROR")] SecurityError = 8,
    [pbr::OriginalName("MX_STATUS_CATEGORY_SOFTWARE_ERROR")] SoftwareError = 9,
    [pbr::OriginalName("MX_STATUS_CATEGORY_OTHER_ERROR")] OtherError = 10,
  }

  /// <summary>
  /// Values 2 through 7 come in requesting/responding pairs for each of three origins, with even
  /// numbers for the requesting side and odd numbers for the responding side.
  /// </summary>
  public enum MxStatusSource {
    [pbr::OriginalName("MX_STATUS_SOURCE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("MX_STATUS_SOURCE_UNKNOWN")] Unknown = 1,
    [pbr::OriginalName("MX_STATUS_SOURCE_REQUESTING_LMX")] RequestingLmx = 2,
    [pbr::OriginalName("MX_STATUS_SOURCE_RESPONDING_LMX")] RespondingLmx = 3,
    [pbr::OriginalName("MX_STATUS_SOURCE_REQUESTING_NMX")] RequestingNmx = 4,
    [pbr::OriginalName("MX_STATUS_SOURCE_RESPONDING_NMX")] RespondingNmx = 5,
    [pbr::OriginalName("MX_STATUS_SOURCE_REQUESTING_AUTOMATION_OBJECT")] RequestingAutomationObject = 6,
    [pbr::OriginalName("MX_STATUS_SOURCE_RESPONDING_AUTOMATION_OBJECT")] RespondingAutomationObject = 7,
  }

  #endregion

}

#endregion Designer generated code
