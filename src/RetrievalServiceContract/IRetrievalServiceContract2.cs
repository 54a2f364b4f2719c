/*
 * Adds batched tag lookups by id or by name, and bool-returning versions of the three query
 * operations that give back an error buffer and its size in place of a single error code. The new
 * query trio follows the base queryHandle flow: StartQuery2 fills it through a ref parameter, and
 * GetNextQueryResultBuffer2 and EndQuery2 take it back.
 */
using System.ServiceModel;
using System.Runtime.InteropServices;

namespace RetrievalServiceContract
{
    [ServiceContract(Namespace = "aa", Name = "Retr")]
    public interface IRetrievalServiceContract2 : IRetrievalServiceContract
    {
        /// <summary>
        /// Both lookups send their keys as one byte array with its size and pass sequence by ref,
        /// so the value returned for sequence replaces the caller's. tagInfos comes back with its
        /// own byte count.
        /// </summary>
        [OperationContract(Name = "GetTg")]
        uint GetTagInfosFromId
        (
            uint handle,
            uint tagIdsSize,
            byte[] tagIds,
            ref uint sequence,
            out uint tagInfosSize,
            out byte[] tagInfos
       );

        [OperationContract(Name = "GetTgByNm")]
        uint GetTagInfosFromName
        (
            uint handle,
            uint tagNamesSize,
            byte[] tagNames,
            ref uint sequence,
            out uint tagInfosSize,
            out byte[] tagInfos
       );

        [OperationContract()]
        [return : MarshalAs(UnmanagedType.U1)]
        bool StartQuery2(uint clientHandle,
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
        bool GetNextQueryResultBuffer2(uint clientHandle,
                                        uint queryHandle,
                                        out uint resultSize,
                                        out byte[] pResultBuff,
                                        out uint errSize,
                                        out byte[] err
                  );


        [OperationContract()]
        [return: MarshalAs(UnmanagedType.U1)]
        bool EndQuery2(uint clientHandle,//in
                        uint queryHandle,//in
                        out uint errSize,
                        out byte[] err
                    );
    }
}
