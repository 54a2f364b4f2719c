/*
 * Declares opaque value types that reserve the exact byte size of native C++ classes, so managed
 * code can hold or point to them without seeing their fields. Each struct has sequential layout, a
 * fixed Size and one private long at offset 0, so the runtime treats it as that many bytes with
 * 8-byte alignment. The types have no methods, and nothing here links one to another. If a native
 * layout changes, the matching Size value here has to change with it, or memory passed across will
 * be read or written at the wrong length.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using LocaleID = System.UInt32;
using TIMEZONE = System.Int64;
using size_t = System.UInt64;
using System.Diagnostics.CodeAnalysis;
using bit = System.UInt32;

namespace aahClientCommon
{
    /// <summary>
    /// Size = 72 pads the struct beyond its single 8-byte field, so sizeof reports 72 and the other
    /// 64 bytes are padding that managed code never names. UnsafeValueType marks the type as
    /// holding an unmanaged buffer that can be overrun, and the unsafe modifier makes the struct
    /// body an unsafe context.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CActiveDataQuery
    {
        /// <summary>
        /// The long is private and never read here; it gives the struct 8-byte alignment, and every
        /// Size value in this file is a multiple of 8, consistent with that alignment.
        /// </summary>
        private long alignment;	/* found at offset 0 */
    };

    /// <summary>
    /// CBuffer has no UnsafeValueType. Whether a struct in this file carries that attribute does
    /// not follow its size: 232-byte CBuffer lacks it, while 40-byte COperation has it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 232)]
    [NativeCppClass]
    unsafe struct CBuffer
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 192)]
    [NativeCppClass]
    unsafe struct CBufferArray
    {
        private long alignment;	/* found at offset 0 */
    };

    /// <summary>
    /// 19384 bytes is 2423 eight-byte units, so this Size needs no rounding to the long's
    /// alignment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 19384)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CClient
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 2200)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CClientBase
    {
        private long alignment;	/* found at offset 0 */
    };

    /// <summary>
    /// A local of this type would put all 1325176 bytes, about 1.3 MB, on the stack, more than a 1
    /// MB thread stack can hold, and each copy by value moves the same amount.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1325176)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CClientCommon
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 208)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CClientStatistics
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 112)]
    [NativeCppClass]
    unsafe struct CClientStorageRulesEngine
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 136)]
    [NativeCppClass]
    unsafe struct CCommControl
    {
        private long alignment;	/* found at offset 0 */
    };

    /// <summary>
    /// 3120 bytes, which is 390 eight-byte units.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 3120)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CCommonBase
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 1736)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CDiagUtil
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 240)]
    [NativeCppClass]
    unsafe struct CEventRetrieval
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 1224)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CEvtStorage
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 2064)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CEvtStorageConnection
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 136)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CHistEndpoint
    {
         private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 88)]
    [NativeCppClass]
    unsafe struct CHistEndpointList
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 264)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CHistJobManager
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 728)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CHistStorage
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 352)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CHistStorageConnection
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 2472)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CHistTag
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 544)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CHistorianServerInfo
    {
        private long alignment;	/* found at offset 0 */
    };

    /// <summary>
    /// 32 bytes, the same as CSFState and CStbySFState. Equal sizes do not make these types
    /// interchangeable, since each name is still a distinct type to the compiler.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    unsafe struct CHistorianState
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 568)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CHistoryConnection
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 136)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CJobBase
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 216)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CJobRenameSourceTag
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 184)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CJobRenameTag
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 136)]
    [NativeCppClass]
    unsafe struct CMdServer
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 712)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CMessageLogger
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 80)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CMsgBuffer
    {
        private long alignment;	/* found at offset 0 */
    };

    /// <summary>
    /// 40 bytes, the same Size as CServerStorageOperation and CTagExtendedPropertyInfo; only the
    /// long's first 8 bytes are declared.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct COperation
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 400)]
    [NativeCppClass]
    unsafe struct CRetrieval
    {
        private long alignment;	/* found at offset 0 */
    };

    /// <summary>
    /// 16 bytes is the long plus 8 bytes of padding, the smallest Size in this file, shared with
    /// CStorageBase and FileSystemUtil.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    unsafe struct CRetrievalBase
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 488)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CRetrievalConnection
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 536)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CSFConnection
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    unsafe struct CSFState
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 128)]
    [NativeCppClass]
    unsafe struct CServerBuffer
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 3632)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CServerClient
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 488)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CServerConnection
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 5312)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CServerNode
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 496)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CServerStorageConnection
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 352)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CServerStorageNode
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CServerStorageOperation
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 96)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CServerTag
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 184)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CSrvDbConnection
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 224)]
    [NativeCppClass]
    unsafe struct CSrvRetrievalConnection
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 272)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CStateMachine
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 1976)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CStatus
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 488)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CStatusConnection
    {
        private long alignment;	/* found at offset 0 */
    };

    /// <summary>
    /// 134032 bytes (16754 eight-byte units), against 32 for CStbySFState and 536 for
    /// CSFConnection.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 134032)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CStbySFConnection
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    unsafe struct CStbySFState
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    unsafe struct CStorageBase
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 200)]
    [NativeCppClass]
    unsafe struct CStorageConnectionBase
    {
        private long alignment;	/* found at offset 0 */
    };

    /// <summary>
    /// The largest type here at 9507720 bytes, about 9.07 MB (9507720 / 1048576); like
    /// CClientCommon and CValueBuffer, it is large enough that copying it by value moves megabytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 9507720)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CStorageShard
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 56)]
    [NativeCppClass]
    unsafe struct CStorageState
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CTagExtendedPropertyInfo
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 88)]
    [NativeCppClass]
    unsafe struct CTagHandle
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 800)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CTagInfo
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 88)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CTimerEvent
    {
        private long alignment;	/* found at offset 0 */
    };

    /// <summary>
    /// Reserves 1311536 bytes, 163942 eight-byte units, which is 13640 fewer than CClientCommon's
    /// 1325176.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1311536)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CValueBuffer
    {
        private long alignment;	/* found at offset 0 */
    };

    [StructLayout(LayoutKind.Sequential, Size = 104)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct CValueStream
    {
        private long alignment;	/* found at offset 0 */
    };

    /// <summary>
    /// Has the same 16-byte Size and single long as CRetrievalBase and CStorageBase, with no
    /// UnsafeValueType.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    unsafe struct FileSystemUtil
    {
        private long alignment;	/* found at offset 0 */
    };
}
