/*
 * Adds SQL command execution and a separate tag-query path, all keyed by a string handle and
 * reporting failure through a bool return and error buffer. ExecuteSqlCommand fills queryHandle
 * through ref, and GetRecordSetByteStream reads results for that queryHandle with a ref sequence.
 * QueryTag and EndTagQuery exchange queryId by ref, and StartTagQuery returns only a response
 * buffer.
 */
using System.ServiceModel;
using System.Runtime.InteropServices;

namespace RetrievalServiceContract
{
    [ServiceContract(Namespace = "aa", Name = "Retr")]
    public interface IRetrievalServiceContract3 : IRetrievalServiceContract2
    {
        [OperationContract(Name = "ExeC")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool ExecuteSqlCommand
        (
                string handle,
                string command,
                uint option,
                ref uint queryHandle,
                out int retValue,
                out uint errorSize,
                out byte[] errorBuffer
        );

        [OperationContract(Name = "GetR")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetRecordSetByteStream
        (
            string handle,
            uint queryHandle,
            ref uint sequence,
            out uint resultSize,
            out byte[] pResultBuff,
            out uint errorSize,
            out byte[] errorBuffer
        );


        [OperationContract(Name = "QTB")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool StartTagQuery
        (
            string handle,
            byte[] pRequestBuff,
            out byte[] pResponseBuff,
            out byte[] errorBuffer
        );


        [OperationContract(Name = "QTG")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool QueryTag
        (
            string handle,
            ref uint queryId,
            byte[] pRequestBuff,
            out byte[] pResponseBuff,
            out byte[] errorBuffer
        );


        [OperationContract(Name = "QTE")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool EndTagQuery
        (
            string handle,
            ref uint queryId,
            out byte[] errorBuffer
        );
    }
}
