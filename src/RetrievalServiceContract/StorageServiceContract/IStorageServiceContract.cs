/*
 * Declares the WCF service contract a client uses to reach a storage service. It covers opening
 * and closing a connection, sending tag definitions and stream values, reading tag ids, tag
 * information, blocks and snapshots, moving snapshots in chunks, and getting or setting named
 * parameters. OpenStorageConnection returns a uint handle through an out parameter, and most other
 * operations take a uint handle as their first argument. Earlier operations report a uint status.
 * Later ones return a one-byte bool and put error detail in an out byte array. Payloads mostly
 * travel as byte arrays whose layout this contract does not define.
 */
using System.ServiceModel;
using System.Runtime.InteropServices;

namespace StorageServiceContract
{
    /// <summary>
    /// Name and Namespace, not the C# interface name, identify this contract in WCF messages and
    /// metadata, so changing either breaks peers built against the current values;
    /// ITransactionServiceContract uses the same Namespace string.
    /// </summary>
    [ServiceContractAttribute(Name = "Storage", Namespace = "aa")]
    public interface IStorageServiceContract
    {
        /// <summary>
        /// Each OperationContract Name sets the operation's name on the wire, so the C# method can
        /// be renamed without effect on peers, but changing the Name string breaks them.
        /// </summary>
        [OperationContractAttribute(Name = "GetV")]
        uint GetInterfaceVersion(out uint version);

        /// <summary>
        /// StorageSessionId is ref, so it is sent in the request and its reply value replaces the
        /// caller's; Handle, ConnectTime and StorageStatus exist only in the reply. Password
        /// travels as bytes with a separate pwdLength, and nothing in the contract ties pwdLength
        /// to Password.Length.
        /// </summary>
        [OperationContractAttribute(Name = "Open")]
        uint OpenStorageConnection(
                                        string HostName,
                                        string enginePath,
                                        uint freeDiskSpace,
                                        string ProcessName,
                                        uint ProcessId,
                                        string UserName,
                                        byte[] Password,
                                        ushort pwdLength,
                                        byte clientType,
                                        ushort clientVersion,
                                        uint ConnectionMode,
                                        uint ConnectionTimeout,
                                        ref string StorageSessionId,
                                        out uint Handle,
                                        out long ConnectTime,
                                        out uint StorageStatus);

        /// <summary>
        /// Takes the handle that OpenStorageConnection returned; the uint status is the only
        /// result.
        /// </summary>
        [OperationContractAttribute(Name = "Close")]
        uint CloseStorageConnection(uint handle);

        /// <summary>
        /// The reply payload comes back as a byte array plus a separate count, the same
        /// count-and-buffer pairing that AddTags and RegisterTags use for their replies.
        /// </summary>
        [OperationContractAttribute(Name = "Ping")]
        uint Ping(uint handle, out uint OutByteCount, out byte[] pOutBuff);


        /// <summary>
        /// ElementCount and InByteCount are sent as separate values next to pInBuff; the contract
        /// does not derive them from the array, so keeping them consistent with it is up to the
        /// caller.
        /// </summary>
        [OperationContractAttribute(Name = "AddT")]
        uint AddTags(
                        uint Handle,
                        uint ElementCount,
                        uint InByteCount,
                        byte[] pInBuff,
                        out uint OutByteCount,
                        out byte[] pOutBuff);
        
        /// <summary>
        /// Same shape as AddTags: counts and a request buffer go in, and a counted reply buffer
        /// comes out.
        /// </summary>
        [OperationContractAttribute(Name = "RTag")]
        uint RegisterTags(
                        uint Handle,
                        uint ElementCount,
                        uint InByteCount,
                        byte[] pInBuff,
                        out uint OutByteCount,
                        out byte[] pOutBuff);

        /// <summary>
        /// Returns only the uint status with no reply buffer; AddStreamValues2 further down adds a
        /// shard id string and an out error buffer, and drops Size because the array carries its
        /// own length.
        /// </summary>
        [OperationContractAttribute(Name = "AddS")]
        uint AddStreamValues(
                        uint Handle,
                        uint Size,
                        byte[] pBuf);

        /// <summary>
        /// sequence is ref, so the caller's value is sent and the service's value comes back in the
        /// same variable; GetTags, LoadBlocks, GetSnapshots and NextQuerySnapshot use the same ref
        /// sequence pattern.
        /// </summary>
        [OperationContractAttribute(Name = "GetId")]
        uint GetTagIds(uint handle,
                          ref uint sequence,
                          out uint tagIdsSize,
                          out byte[] tagIds);

        
        /// <summary>
        /// tagIds goes in with its size in the same byte-array form that GetTagIds returns, and the
        /// tag information comes back as a counted byte array.
        /// </summary>
        [OperationContractAttribute(Name = "GetTg")]
        uint GetTags(uint handle,
                          uint tagIdsSize,
                          byte[] tagIds,
                          ref uint sequence,
                          out uint tagInfosSize,
                          out byte[] tagInfos);


        /// <summary>
        /// Takes a counted tag id buffer like GetTags but returns only the status code.
        /// </summary>
        [OperationContractAttribute(Name = "FlshMD")]
        uint FlushMetadata(uint handle, 
                          uint tagIdsSize,
                          byte[] tagIds);

        [OperationContractAttribute(Name = "Flush")]
        uint FlushData(uint handle);


        [OperationContractAttribute(Name = "LoadB")]
        uint LoadBlocks(uint handle,
                          ref uint sequence,
                          out uint historyBlocksSize,
                          out byte[] historyBlocks);


        /// <summary>
        /// blockStartTime is a signed 64-bit value, the same type passed to StartQuerySnapshot and
        /// EndSnapshot.
        /// </summary>
        [OperationContractAttribute(Name = "GetSS")]
        uint GetSnapshots(uint handle, long blockStartTime,
                          ref uint sequence,
                          out uint snapshotSize,
                          out byte[] snapshot);


        /// <summary>
        /// snapshotInfo and snapshotQueryId are both ref: the request carries their current values
        /// and the reply can replace them, so the caller reads them back after the call.
        /// NextQuerySnapshot and EndSnapshot take a snapshotQueryId by value, so the value returned
        /// here is the one a caller has on hand for those calls.
        /// </summary>
        [OperationContractAttribute(Name = "QSS")]
        uint StartQuerySnapshot(uint handle, 
                            long blockStartTime,
                            uint snapshotInfoSize,
                            ref byte[] snapshotInfo,
                            ref uint snapshotQueryId);


        [OperationContractAttribute(Name = "NxtQSS")]
        uint NextQuerySnapshot(uint handle, uint snapshotQueryId,
                          ref uint sequence,
                          out uint snapshotSize,
                          out byte[] snapshot);


        /// <summary>
        /// isDeleteSnapshot carries MarshalAs U1, which requests a one-byte boolean when the
        /// signature is marshalled to native code; the same attribute appears on the bool results
        /// further down.
        /// </summary>
        [OperationContractAttribute(Name = "EndSS")]
        uint EndSnapshot(uint handle,
                            uint snapshotQueryId,
                            long blockStartTime,
                            uint snapshotInfoSize,
                            ref byte[] snapshotInfo,
                            [MarshalAs(UnmanagedType.U1)] bool isDeleteSnapshot);

        [OperationContractAttribute(Name = "Stop")]
        uint Stop(uint handle);

        [OperationContractAttribute(Name = "ClrTP")]
        uint ClearTagidPairs(uint Handle);


        /// <summary>
        /// Sends a counted buffer and gets back only the status; ClearTagidPairs above takes
        /// nothing but the handle.
        /// </summary>
        [OperationContractAttribute(Name = "AddTP")]
        uint AddTagidPairs(uint Handle, uint ElementCnt, uint InByteCnt, byte[] pInBuff);


        /// <summary>
        /// Named-parameter access uses the bool style: the result is a one-byte bool, and error
        /// detail comes back as errorSize plus error.
        /// </summary>
        [OperationContractAttribute(Name = "GetSFP")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetSFParameter(uint clientHandle,
                          string parameterName,
                          out string parameterValue,
                          out uint errorSize,
                          out byte[] error);

        /// <summary>
        /// parameterValue is ref, so the reply can return a different value from the one sent.
        /// </summary>
        [OperationContractAttribute(Name = "SetSFP")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetSFParameter(uint clientHandle,
                          string parameterName,
                          ref string parameterValue,
                          out uint errorSize,
                          out byte[] error);



        /// <summary>
        /// These four operations set no Name, so WCF uses the method name as the operation name,
        /// and renaming any of them changes the wire contract. storageSessionIdString and queryId
        /// are ref here and passed by value to SendSnapshotEnd and SendSnapshot, so the values this
        /// call returns are the ones the later calls can use.
        /// </summary>
        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool SendSnapshotBegin(uint Handle,
                              ulong TotalSize,
                              ulong startTime,
                              ulong endTime,
                              ref string storageSessionIdString,
                              ref uint queryId,
                              out uint errorSize,
                              out byte[] error);

        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool SendSnapshotEnd(uint Handle,
                              string storageSessionIdString,
                              uint queryId,
                              uint timeRangeSize,
                              byte[] timeRangeBytes,
                              out uint errorSize,
                              out byte[] error);


        /// <summary>
        /// snapShotChunkOffset is an unsigned 64-bit offset while each chunk's Size is a uint, so a
        /// payload larger than 4,294,967,295 bytes, the uint maximum, can still be addressed chunk
        /// by chunk.
        /// </summary>
        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool SendSnapshot(uint Handle,
                        string storageSessionIdString,
                        uint queryId,
                        uint Size,
                        ulong snapShotChunkOffset,
                        byte[] pBuf,
                        out uint errorSize,
                        out byte[] error);

        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool DeleteSnapshot(uint clientHandle,
                          ulong startTime,
                          uint snapshotInfoSize,
                          ref byte[] snapshotInfo,
                          out uint errorSize,
                          out byte[] errorBuffer);



        /// <summary>
        /// From here on the calls drop separate size arguments and rely on the array length,
        /// returning a bool with details in errorBuffer.
        /// </summary>
        [OperationContractAttribute(Name = "AddS2")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool AddStreamValues2(
                        uint Handle,
                        string shardIdString,
                        byte[] pBuf,
                        out byte[] errorBuffer);

        /// <summary>
        /// ClearShardTagids, AddShardTagids and SplitUnknownShards each return a bool and an error
        /// buffer; of the three, only AddShardTagids sends a payload.
        /// </summary>
        [OperationContractAttribute(Name = "ClrST")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool ClearShardTagids(uint Handle,
                        out byte[] errorBuffer);

        [OperationContractAttribute(Name = "AddST")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool AddShardTagids(uint Handle,
                        byte[] pBuf,
                        out byte[] errorBuffer);

        [OperationContractAttribute(Name = "SpltS")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool SplitUnknownShards(uint Handle,
                        out byte[] errorBuffer);
    
        /// <summary>
        /// snapshotSize is a ref ulong, so the caller's value goes out and the reply's 64-bit value
        /// comes back in the same variable.
        /// </summary>
        [OperationContractAttribute(Name = "GetR")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetRemainingSnapshotsSize(uint handle,
                            ref ulong snapshotSize,
                            out byte[] errorBuffer);

        [OperationContractAttribute(Name = "DelT")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool DeleteTags(uint handle,
                            byte[] pBuf,
                            out byte[] errorBuffer);

        /// <summary>
        /// Packs all connection inputs into one byte array in place of the sixteen typed parameters
        /// of OpenStorageConnection; inParameters is ref, so the reply can return a changed array.
        /// </summary>
        [OperationContractAttribute(Name = "Open2")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool OpenStorageConnection2(
                                ref byte[] inParameters,
                                out byte[] outParameters,
                                out byte[] err);

        /// <summary>
        /// Unlike the other calls bound to a connection, the handle here is a string rather than a
        /// uint.
        /// </summary>
        [OperationContractAttribute(Name = "ValCl")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool ValidateClientCredential(
                                string handle,
                                byte[] inBuff,
                                out byte[] outBuff,
                                out byte[] errorBuffer);

        /// <summary>
        /// Takes no handle at all, only a request string.
        /// </summary>
        [OperationContractAttribute(Name = "GetI")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetInfo(
                                string request,
                                out byte[] info,
                                out byte[] errorBuffer);
    
    }
}
