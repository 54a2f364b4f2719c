/*
 * Extends the status contract with area and object hierarchy updates, time zone name paging,
 * license and system parameter queries, console status, historian info and runtime parameters, and
 * control of external processes addressed by pipe name. Operations from GetSystemParameter onward
 * return bool with error details in a buffer, and the earlier ones keep the uint code.
 * StartProcess and ConfigureAutoStartProcess take a pipe name, and StopProcess, GetProcessInfo,
 * PingServer, PingPipe and SendInfo take the same key. Info exchange is keyed by infoID, which
 * SendInfo passes by ref and RequestInfo and DeleteInfo take as input.
 */
using System;
using System.ServiceModel;
using System.Runtime.InteropServices;

namespace StatusServiceContract
{
    [ServiceContract(Namespace = "aa", Name = "Stat")]
    public interface IStatusServiceContract2 : IStatusServiceContract
    {
        [OperationContract()]
        uint CanUpdateAreaHierarchy(uint clientHandle,
                                out bool canUpdate
                                );

        /// <summary>
        /// msgId is declared as ValueType rather than a concrete type, so any boxed value type can
        /// be passed. UpdateObjectHierarchy uses the same parameter shape.
        /// </summary>
        [OperationContract()]
        uint UpdateAreaHierarchy(uint clientHandle,
                                ValueType msgId,
                                uint msgSequence,
                                byte[] buffer
                                );

        [OperationContract()]
        uint UpdateObjectHierarchy(uint clientHandle,
                               ValueType msgId,
                               uint msgSequence,
                               byte[] buffer
                               );

        /// <summary>
        /// sequence goes both ways, so the value in effect after the call is the one the service
        /// returned.
        /// </summary>
        [OperationContract()]
        uint GetTimeZoneNames(uint clientHandle,
                               ref uint sequence,//in/out
                               out uint bufferSize,//bytes
                               out byte[] buffer
                               );


        [OperationContract()]
        uint IsLicenseFeatureEnabled(uint clientHandle,
                               int feature,
                               out bool isEnabled
                               );


        /// <summary>
        /// These three operations still use a uint clientHandle; from SetHistorianConsoleStatus on,
        /// handles are strings.
        /// </summary>
        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetSystemParameter(uint clientHandle,
                               string parameterName,
                               out string parameterValue,
                               out uint errSize,
                               out byte[] err
                               );


        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetLicenseFeatureInfo(uint clientHandle,
                               int feature,
                               out uint featureInfo,
                               out uint errSize,
                               out byte[] err
                               );



        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetStoreForwardEvent(uint clientHandle,
                               out uint errSize,
                               out byte[] err
                               );


        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetHistorianConsoleStatus
        (
            string handle,
            uint status,
            uint option,
            out byte[] err
        );

        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetHistorianConsoleStatus
        (
            string handle,
            out uint status,
            out byte[] err
        );


        [OperationContract(Name = "GETHI")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetHistorianInfo
        (
            string handle,
            byte[] pRequestBuff,
            out byte[] pResponseBuff,
            out byte[] errorBuffer
        );



        [OperationContract(Name = "GETRP")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetRuntimeParameter
        (
            string handle,
            byte[] pRequestBuff,
            out byte[] pResponseBuff,
            out byte[] errorBuffer
        );



        /// <summary>
        /// errorBuffer is ref here and in the other process and info operations. C# callers must
        /// therefore pass an assigned array, whose contents are sent in the request and replaced
        /// from the response.
        /// </summary>
        [OperationContract(Name = "STRPR")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool StartProcess
        (
            string handle,
            string pipeName,
            string path,
            string arguments,
            uint keepAliveInterval,
            uint keepAliveMethod,
            ref byte[] errorBuffer);



        [OperationContract(Name = "STOPR")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool StopProcess
        (
            string handle,
            string pipeName,
            ref byte[] errorBuffer
        );



        [OperationContract(Name = "GETPR")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProcessInfo
        (
            string handle,
            string pipeName,
            ref byte[] processInfo,
            ref byte[] errorBuffer
        );



        /// <summary>
        /// infoID is ref, so the caller may send one and gets back the service's value, which
        /// RequestInfo and DeleteInfo then take. responseBuffer is also ref.
        /// </summary>
        [OperationContract(Name = "SEINF")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool SendInfo
        (
            string handle,
            string pipeName,
            uint option,
            byte[] infoBuffer,
            ref string infoID,
            ref byte[] responseBuffer,
            ref byte[] errorBuffer
        );

        [OperationContract(Name = "REINF")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool RequestInfo
        (
            string handle,
            string infoID,
            uint offset,
            ref byte[] responseBuffer,
            ref byte[] errorBuffer
        );


        [OperationContract(Name = "DEINF")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool DeleteInfo
        (
            string handle,
            string infoID,
            ref byte[] errorBuffer
        );


        /// <summary>
        /// PingServer carries a timeout, and PingPipe takes only the pipe name.
        /// </summary>
        [OperationContract(Name = "PNGS")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool PingServer
        (
            string handle,
            string pipeName,
            uint timeout,
            ref byte[] errorBuffer
        );


        [OperationContract(Name = "PNGP")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool PingPipe
        (
            string handle,
            string pipeName,
            ref byte[] errorBuffer
        );


        /// <summary>
        /// Takes the same arguments as StartProcess, in the same order, plus startupFlags before
        /// errorBuffer.
        /// </summary>
        [OperationContract(Name = "CFGA")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool ConfigureAutoStartProcess
        (
            string handle,
            string pipeName,
            string path,
            string arguments,
            uint keepAliveInterval,
            uint keepAliveMethod,
            uint startupFlags,
            ref byte[] errorBuffer);
    }
}
