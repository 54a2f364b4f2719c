/*
 * Adds an event query lifecycle, lookups that turn a tagNameIds buffer into tag id or shard tag id
 * buffers, and string-handle versions of tag info and extended property lookup by name.
 * StartEventQuery, GetNextEventQueryResultBuffer and EndEventQuery have the same parameter lists
 * as StartQuery2 and its companions. They pass queryHandle the same way.
 */
using System.ServiceModel;
using System.Runtime.InteropServices;

namespace RetrievalServiceContract
{
    [ServiceContract(Namespace = "aa", Name = "Retr")]
    public interface IRetrievalServiceContract4 : IRetrievalServiceContract3
    {
        /// <summary>
        /// No Name is set on these operations, so they go on the wire under their method names.
        /// Those names must stay distinct from every name inherited through the three base
        /// contracts.
        /// </summary>
        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool StartEventQuery(uint clientHandle,
                 ushort queryRequestType,
                 uint requestSize,
                 byte[] pRequestBuff,
                 out uint responseSize,
                 out byte[] pResponseBuff,
                 ref uint queryHandle,
                 out uint errSize,
                 out byte[] err
                 );


        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetNextEventQueryResultBuffer(uint clientHandle,
                                        uint queryHandle,
                                        out uint resultSize,
                                        out byte[] pResultBuff,
                                        out uint errSize,
                                        out byte[] err
                  );


        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool EndEventQuery(uint clientHandle,//in
                        uint queryHandle,//in
                        out uint errSize,
                        out byte[] err
                    );

        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetTagidsByTagnameAndSource
        (
            string handle,
            byte[] tagNameIds,
            out byte[] tagIds,
            out byte[] errorBuffer
       );

        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetShardTagidsByTagnameAndSource
        (
            string handle,
            byte[] tagNameIds,
            out byte[] shardTagids,
            out byte[] errorBuffer
       );

        /// <summary>
        /// GetTagInfosFromName2 drops the explicit size parameters of GetTagInfosFromName and keeps
        /// sequence by ref, with a string handle.
        /// </summary>
        [OperationContract(Name = "GetTgByNm2")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetTagInfosFromName2
        (
            string handle,
            byte[] tagNames,
            ref uint sequence,
            out byte[] tagInfos,
            out byte[] errorBuffer
       );

        /// <summary>
        /// Has the same shape as GetTagInfosFromName2, but returns extended properties in place of
        /// tag infos.
        /// </summary>
        [OperationContract(Name = "GetTepByNm")]
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetTagExtendedPropertiesFromName
        (
            string handle,
            byte[] tagNames,
            ref uint sequence,
            out byte[] tagExtendedProperties,
            out byte[] errorBuffer
        );

        }
}
