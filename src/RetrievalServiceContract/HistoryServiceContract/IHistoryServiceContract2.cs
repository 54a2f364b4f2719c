/*
 * Extends the history contract with operations that mostly identify the connection by a string
 * handle and report failure through a bool return plus an error byte buffer instead of a uint
 * code. Because it inherits IHistoryServiceContract under the same name and namespace, an endpoint
 * exposing it also serves every base operation. Each operation name in the combined contract must
 * be unique; the suffixed names such as UpdC2 and UpdC3 keep the variants apart. Jobs follow a
 * start-then-poll path: StartJob returns an id string that GetJobStatus takes back.
 */
using System;
using System.ServiceModel;
using System.Runtime.InteropServices;

namespace HistoryServiceContract
{
    [ServiceContract(Namespace = "aa", Name = "Hist")]
    public interface IHistoryServiceContract2 : IHistoryServiceContract
    {
        /// <summary>
        /// Takes the same input types in the same order as UpdateClientStatus and adds an
        /// areaVersion output. It still returns a uint code rather than a bool and an error buffer.
        /// </summary>
        [OperationContract(Name = "UpdC2")]
        uint UpdateClientStatus2
        (
            uint handle,
            uint clientStatus,
            uint tagCount,
            Int64 valueCount,
            float valueRate,
            out Int64 areaVersion,
            out uint serverStatus
        );

        [OperationContract(Name = "EnsT")]
        uint EnsureTags
        (
            uint Handle,
            uint elementCount,
            uint InByteCount,
            byte[] InBuff,
            out uint OutByteCount,
            out byte[] OutBuff
        );

        /// <summary>
        /// status and statusSize go both ways, so the caller must supply an initial array and
        /// receives the service's replacement. err and errSize are outputs only. The U1 MarshalAs
        /// describes a one-byte bool for native interop; the WCF message still carries a plain
        /// boolean.
        /// </summary>
        [OperationContract(Name = "DelT")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool DeleteTags
        (
            uint handle,
            uint tagNamesSize,
            byte[] tagNames,
            ref uint statusSize,
            ref byte[] status,
            out uint errSize,
            out byte[] err
        );


        /// <summary>
        /// Unlike the uint-code variants, this one packs client status into a byte array sent by
        /// ref, returns server status as bytes with a size, and takes the handle as a string.
        /// </summary>
        [OperationContract(Name = "UpdC3")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool UpdateClientStatus3
        (
            string handle,
            uint clientStatusSize,
            ref byte[] clientStatus,
            out uint serverStatusSize,
            out byte[] serverStatus,
            out uint errSize,
            out byte[] err
        );

        /// <summary>
        /// OpenConnection2 takes no handle and moves all connection parameters into byte buffers.
        /// inParameters is ref, so its value after the call is whatever the response carries.
        /// </summary>
        [OperationContract(Name = "Open2")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool OpenConnection2
        (
            ref byte[] inParameters,
            out byte[] outParameters,
            out byte[] err
        );


        /// <summary>
        /// CloseConnection2 takes the string handle form, and CloseConnection takes the uint form;
        /// both are served on the same endpoint.
        /// </summary>
        [OperationContract(Name = "Close2")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool CloseConnection2
        (
            string handle,
            out byte[] errorBuffer
        );


        [OperationContract(Name = "VldC2")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool ValidateClient2
        (
            string handle,
            string HostName,
            string ProcessName,
            uint ProcessId,
            string UserName,
            ref Int64 ConnectTime,
            out uint ServerStatus,
            out byte[] errorBuffer
        );


        [OperationContract(Name = "RTag2")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool RegisterTags2
        (
            string handle,
            uint ElementCount,
            byte[] pInBuff,
            out byte[] outBuff,
            out byte[] errorBuffer
        );


        [OperationContract(Name = "AddS2")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool AddStreamValues2
        (
            string handle,
            byte[] pBuf,
            out byte[] errorBuffer
        );


        [OperationContract(Name = "EnsT2")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool EnsureTags2
        (
            string Handle,
            uint elementCount,
            byte[] InBuff,
            out byte[] OutBuff,
            out byte[] errorBuffer
        );

        [OperationContract(Name = "ExKey")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool ExchangeKey
        (
            string handle,
            byte[] inBuff,
            out byte[] OutBuff,
            out byte[] errorBuffer
       );

        [OperationContract(Name = "AddTEx")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool AddTagExtendedProperties
        (
            string handle,
            byte[] inBuff,
            out byte[] errorBuffer
        );


        [OperationContract(Name = "DelTep")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool DeleteTagExtendedProperties
        (
            string handle,
            byte[] inBuff,
            out byte[] errorBuffer
        );
        
        /// <summary>
        /// The strJobid returned here is the key that GetJobStatus expects, and the job status
        /// comes back as raw bytes.
        /// </summary>
        [OperationContract(Name = "StJb")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool StartJob
        (
            string handle,
            byte[] jobBuffer,
            out string strJobid,
            out byte[] errorBuffer
        );


        [OperationContract(Name = "GtJb")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetJobStatus
        (
            string handle,
            string strJobid,
            out byte[] jobstatus,
            out byte[] errorBuffer
        );

        [OperationContract(Name = "ValCl")]      
        [return: MarshalAs(UnmanagedType.U1)]
        bool ValidateClientCredential 
        (
            string handle,
            byte[] inBuff,
            out byte[] outBuff,
            out byte[] errorBuffer
        );

        /// <summary>
        /// GetInfo and OpenConnection2 are the only operations here that take no connection handle;
        /// GetInfo is keyed by a request string.
        /// </summary>
        [OperationContract(Name = "GetI")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetInfo
        (
            string request,
            out byte[] info,
            out byte[] errorBuffer
        );
    }
}
