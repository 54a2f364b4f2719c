/*
 * Declares the WCF contract for forwarding snapshots in chunks and for adding values through a
 * begin, add and end sequence keyed by a transaction id. ITransactionServiceContract2 extends the
 * first interface under the same contract Name and Namespace. A service implementing it therefore
 * exposes both the original uint-returning operations and newer variants that take a string
 * handle, return a one-byte bool and report errors through a byte array. In both styles the Begin
 * call hands back identifiers (queryId and storageSessionIdString, or TransactionID) that the
 * following calls pass in.
 */
using System.ServiceModel;
using System.Runtime.InteropServices;

namespace TransactionServiceContract
{
    [ServiceContractAttribute(Name = "Trx", Namespace = "aa")]
    public interface ITransactionServiceContract 
    {
        [OperationContractAttribute(Name = "GetV")]
        uint GetInterfaceVersion(out uint version);


        /// <summary>
        /// None of these operations sets a Name, so each method name is its wire name.
        /// storageSessionIdString and queryId are ref, so their reply values replace the caller's,
        /// and ForwardSnapshot and ForwardSnapshotEnd take them by value.
        /// </summary>
        [OperationContract()]
        uint ForwardSnapshotBegin(uint Handle,
                              ulong TotalSize,
                              ulong startTime,
                              ulong endTime,
                              ref string storageSessionIdString,
                              ref uint queryId);
        
        [OperationContract()]
        uint ForwardSnapshotEnd(uint Handle,
                              string storageSessionIdString,
                              uint queryId,
                              uint timeRangeSize,
                              byte[] timeRangeBytes);


        /// <summary>
        /// Size is a uint, limiting one chunk to 4,294,967,295 bytes, while snapShotChunkOffset is
        /// a ulong, so chunks can lie beyond that point within the ulong TotalSize given at Begin.
        /// </summary>
        [OperationContract()]
        uint ForwardSnapshot(uint Handle,
                        string storageSessionIdString,
                        uint queryId,
                        uint Size,
                        ulong snapShotChunkOffset,
                        byte[] pBuf);

        /// <summary>
        /// TransactionID exists only in the reply; AddNonStreamValues and AddNonStreamValuesEnd
        /// take it as input, so Begin runs first to obtain one.
        /// </summary>
        [OperationContract()]
        uint AddNonStreamValuesBegin(uint Handle,
                        out string TransactionID);

        [OperationContract()]
        uint AddNonStreamValues(uint Handle,
                        string TransactionID,
                        uint Size,
                        byte[] pBuf);

        /// <summary>
        /// bCommit carries MarshalAs U1, which requests a one-byte boolean when marshalled to
        /// native code.
        /// </summary>
        [OperationContract()]
        uint AddNonStreamValuesEnd(uint Handle,
                        string TransactionID,
                        [MarshalAs(UnmanagedType.U1)]bool bCommit);

   }

    /// <summary>
    /// Shares the Name and Namespace of its base, and WCF contract inheritance puts the base
    /// operations into this contract as well, so an endpoint built on this interface serves old and
    /// new calls together.
    /// </summary>
    [ServiceContractAttribute(Name = "Trx", Namespace = "aa")]
    public interface ITransactionServiceContract2 : ITransactionServiceContract
    {
        /// <summary>
        /// Adds to ForwardSnapshotEnd a counted tag id array in the reply, in the same
        /// count-plus-bytes form the base calls use for requests.
        /// </summary>
        [OperationContract()]
        uint ForwardSnapshotEnd2(uint Handle,
                              string storageSessionIdString,
                              uint queryId,
                              uint timeRangeSize,
                              byte[] timeRangeBytes,
                              out uint tagIdsSize,
                              out byte[] tagIds);

        /// <summary>
        /// The calls ending in 3 identify the connection by a string Handle instead of a uint and
        /// drop separate size arguments such as timeRangeSize and Size, so each byte array's own
        /// length is all that is sent.
        /// </summary>
        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool ForwardSnapshotBegin3(string Handle,
                              ulong TotalSize,
                              ulong startTime,
                              ulong endTime,
                              ref string storageSessionIdString,
                              ref uint queryId,
                              out byte[] errorBuffer);

        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool ForwardSnapshotEnd3(string Handle,
                              string storageSessionIdString,
                              uint queryId,
                              byte[] timeRangeBytes,
                              out byte[] tagIds,
                              out byte[] errorBuffer);


        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool ForwardSnapshot3(string Handle,
                        string storageSessionIdString,
                        uint queryId,
                        ulong snapShotChunkOffset,
                        byte[] pBuf,
                        out byte[] errorBuffer);

        /// <summary>
        /// Same begin, add and end flow as the base calls, but with a string Handle and an
        /// errorBuffer filled from the reply.
        /// </summary>
        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool AddNonStreamValuesBegin2(string Handle,
                        out string TransactionID,
                        out byte[] errorBuffer);

        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool AddNonStreamValues2(string Handle,
                        string TransactionID,
                        byte[] pBuf,
                        out byte[] errorBuffer);

        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool AddNonStreamValuesEnd2(string Handle,
                        string TransactionID,
                        [MarshalAs(UnmanagedType.U1)]bool bCommit,
                        out byte[] errorBuffer);
    }
}
