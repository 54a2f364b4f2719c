#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace MxGateway.Contracts.Proto {

  #region Enums
  /// <summary>
  /// SessionState has StartingWorker and WaitingForPipe, which WorkerState lacks. Because of that,
  /// Ready is 6 here but 4 in WorkerState, so casting one enum to the other gives the wrong state.
  /// </summary>
  public enum SessionState {
    [pbr::OriginalName("SESSION_STATE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("SESSION_STATE_CREATING")] Creating = 1,
    [pbr::OriginalName("SESSION_STATE_STARTING_WORKER")] StartingWorker = 2,
    [pbr::OriginalName("SESSION_STATE_WAITING_FOR_PIPE")] WaitingForPipe = 3,
    [pbr::OriginalName("SESSION_STATE_HANDSHAKING")] Handshaking = 4,
    [pbr::OriginalName("SESSION_STATE_INITIALIZING_WORKER")] InitializingWorker = 5,
    [pbr::OriginalName("SESSION_STATE_READY")] Ready = 6,
    [pbr::OriginalName("SESSION_STATE_CLOSING")] Closing = 7,
    /// <summary>
    /// Closed (8) is an orderly end. A failure is reported as Faulted (9) instead.
    /// </summary>
    [pbr::OriginalName("SESSION_STATE_CLOSED")] Closed = 8,
    /// <summary>
    /// Terminal failure state. Reason and worker_fault_category identify cause.
    /// </summary>
    [pbr::OriginalName("SESSION_STATE_FAULTED")] Faulted = 9,
  }

  /// <summary>
  /// Stable worker-side fault taxonomy used by diagnostics and observers.
  /// </summary>
  public enum WorkerFaultCategory {
    /// <summary>
    /// Zero, the proto3 default, stands for a category that was never set. Readers should not treat
    /// it as a real fault cause.
    /// </summary>
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_INVALID_ARGUMENTS")] InvalidArguments = 1,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_GATEWAY_AUTHENTICATION_FAILED")] GatewayAuthenticationFailed = 2,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_PROTOCOL_MISMATCH")] ProtocolMismatch = 3,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_PROTOCOL_VIOLATION")] ProtocolViolation = 4,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_PIPE_DISCONNECTED")] PipeDisconnected = 5,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_MXACCESS_CREATION_FAILED")] MxaccessCreationFailed = 6,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_MXACCESS_COMMAND_FAILED")] MxaccessCommandFailed = 7,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_MXACCESS_EVENT_CONVERSION_FAILED")] MxaccessEventConversionFailed = 8,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_STA_HUNG")] StaHung = 9,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_QUEUE_OVERFLOW")] QueueOverflow = 10,
    [pbr::OriginalName("WORKER_FAULT_CATEGORY_SHUTDOWN_TIMEOUT")] ShutdownTimeout = 11,
  }

  /// <summary>
  /// WorkerState has ExecutingCommand (5), which has no SessionState value, and here Faulted is 8
  /// rather than 9.
  /// </summary>
  public enum WorkerState {
    [pbr::OriginalName("WORKER_STATE_UNSPECIFIED")] Unspecified = 0,
    [pbr::OriginalName("WORKER_STATE_STARTING")] Starting = 1,
    [pbr::OriginalName("WORKER_STATE_HANDSHAKING")] Handshaking = 2,
    [pbr::OriginalName("WORKER_STATE_INITIALIZING_STA")] InitializingSta = 3,
    [pbr::OriginalName("WORKER_STATE_READY")] Ready = 4,
    [pbr::OriginalName("WORKER_STATE_EXECUTING_COMMAND")] ExecutingCommand = 5,
    [pbr::OriginalName("WORKER_STATE_SHUTTING_DOWN")] ShuttingDown = 6,
    [pbr::OriginalName("WORKER_STATE_STOPPED")] Stopped = 7,
    /// <summary>
    /// A worker number above 8 from a newer peer is kept as a raw integer under proto3 rules, so
    /// code that checks for a terminal state should not assume the list ends here.
    /// </summary>
    [pbr::OriginalName("WORKER_STATE_FAULTED")] Faulted = 8,
  }

  #endregion

}

#endregion Designer generated code
