/*
 * Declares a WCF service contract for opening and closing a connection, adding and registering
 * tags from byte buffers, validating and reporting client status, uploading stream values and
 * setting a client timeout. OpenConnection hands back a uint Handle through an out parameter, and
 * every other operation except GetInterfaceVersion takes a uint handle as its first argument.
 * Every operation returns a uint code, and byte payloads travel with their byte counts as separate
 * parameters.
 */
using System;
using System.ServiceModel;

namespace HistoryServiceContract
{
   /// <summary>
   /// The wire contract is Hist in namespace aa, so default actions take the form aa/Hist/ plus the
   /// operation name. The derived contract reuses both values, so inherited and added operations
   /// share that prefix.
   /// </summary>
   [ServiceContract(Namespace = "aa", Name = "Hist")]
   public interface IHistoryServiceContract
   {
      [OperationContract(Name = "GetV")]
      uint GetInterfaceVersion(out uint version);

      /// <summary>
      /// Password travels as bytes with its length in pwdLength. StorageSessionId is ref, so the
      /// caller's value goes out in the request and is replaced by the value in the response.
      /// </summary>
      [OperationContract(Name = "Open")]
      uint OpenConnection(string HostName,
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
                          out Int64 ConnectTime,
                          out uint ServerStatus);

      [OperationContract(Name = "Close")]
      uint CloseConnection(uint handle);


      /// <summary>
      /// The MessageParameter names match the C# names and fix the wire element names, so renaming
      /// these parameters in code does not change the message. AddTags and RegisterTags have
      /// identical signatures and differ only in operation name.
      /// </summary>
      [OperationContract(Name = "AddT")]
      uint AddTags(uint Handle,
                          uint ElementCount,
                          uint InByteCount,
                          [MessageParameter(Name = "pInBuff")] byte[] pInBuff,
                          out uint OutByteCount,
                          [MessageParameter(Name = "pOutBuff")] out byte[] pOutBuff);


      [OperationContract(Name = "RTag")]
      uint RegisterTags(uint Handle,
                          uint ElementCount,
                          uint InByteCount,
                          [MessageParameter(Name = "pInBuff")] byte[] pInBuff,
                          out uint OutByteCount,
                          [MessageParameter(Name = "pOutBuff")] out byte[] pOutBuff);

      [OperationContract(Name = "VldC")]
      uint ValidateClient(uint Handle,//in
                          string HostName,//in
                          string ProcessName,//in
                          uint ProcessId,//in
                          string UserName,//in
                          ref Int64 ConnectTime,//in/out
                          out uint ServerStatus);

      [OperationContract(Name = "UpdC")]
      uint UpdateClientStatus(uint Hnd, //in
                          uint Stat, //in
                          uint TCnt, //in
                          Int64 VCnt,//in
                          float VRate,//in
                          out uint SStat //out
                          );

      /// <summary>
      /// Size is a separate value next to pBuf; nothing in the contract ties it to the array's
      /// length.
      /// </summary>
      [OperationContract(Name = "AddS")]
      unsafe uint AddStreamValues( uint Handle,                    //in
                          uint Size,   //in
                          [MessageParameter(Name = "pBuf")] byte[] pBuf);                   //in

      [OperationContract(Name = "SetT")]
      unsafe uint SetClientTimeOut(uint Handle, int TimeOut, out uint pRet);
   }
}
