/*
 * Declares the base retrieval contract: running queries over byte-buffer requests, looking up tag
 * type and metadata, checking original and manual flags, validating tag names, and a tag-name
 * pattern search. Queries move through StartQuery, GetNextQueryResultBuffer and EndQuery. They are
 * linked by the queryHandle that StartQuery returns through its ref parameter and the other two
 * take as input. Every operation except GetInterfaceVersion takes a uint clientHandle, and each
 * returns a uint code.
 */
using System.ServiceModel;
using INSQL_TAGTYPE = ElleLix.CloudHistorian.Contract.TagType;
using System.Runtime.InteropServices;

namespace RetrievalServiceContract
{
   [ServiceContract(Namespace = "aa", Name = "Retr")]
   public interface IRetrievalServiceContract
   {
      [OperationContract(Name = "GetV")]
      uint GetInterfaceVersion(out uint version);

      /// <summary>
      /// OperationContract has no Name here, so the method name itself is the wire operation name,
      /// and renaming the method changes the contract.
      /// </summary>
      [OperationContract()]
      uint StartQuery(uint clientHandle,
                 ushort queryRequestType,
                 uint requestSize,
                 byte[] pRequestBuff,
                 out uint responseSize,
                 out byte[] pResponseBuff,
                 ref uint queryHandle
                 );


      [OperationContract()]
      uint GetNextQueryResultBuffer(uint clientHandle,
                                    uint queryHandle,
                                    out uint resultSize,
                                    out byte[] pResultBuff,
                                    out uint errorCode
                 );


      [OperationContract()]
      uint EndQuery(uint clientHandle,//in
                    uint queryHandle//in
                   );


      [OperationContract()]
      uint GetTagTypeFromName(uint clientHandle,
                             string tagName,
                             out uint tagType
                  );

      [OperationContract()]
      uint IsOriginalAllowed(uint clientHandle,
                             out bool isAllowed
                             );

      [OperationContract()]
      uint IsManualTag(uint clientHandle,
                       string tagName,
                       out bool IsManual
                       );

      [OperationContract()]
      uint IsTagnameValid(uint clientHandle,
                          string tagName,
                          [MarshalAs(UnmanagedType.U1)] bool isWide,
                          INSQL_TAGTYPE tagType,
                          out bool isValid);

      /// <summary>
      /// StartLikeTagNameSearch returns no search handle, so the search that GetLikeTagnames reads
      /// is tied to clientHandle alone. isMore is the only continuation signal the contract
      /// provides.
      /// </summary>
      [OperationContract()]
      uint StartLikeTagNameSearch(uint clientHandle,
                                  string tagNameFilter,
                                  uint tagType,
                                  [MarshalAs(UnmanagedType.U1)] bool isNotlike
                                  );

      [OperationContract()]
      uint GetLikeTagnames(uint clientHandle,
                           out byte[] tagNameBuffer,
                           out uint tagNameBufferSize,//size in bytes
                           out bool isMore
                           );

      [OperationContract()]
      uint GetTagInfoFromName(uint clientHandle,
                              string tagName,
                              out uint tagMetadataByteCnt,
                              out byte[] tagMetadata
                              );


   }
}
