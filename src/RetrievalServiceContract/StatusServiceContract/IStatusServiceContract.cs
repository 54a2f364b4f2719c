/*
 * Declares the base status contract: interface version, server time, error logging, time zone data
 * and whether the database is case sensitive. Results come back through out parameters next to a
 * uint return code. All operations except GetInterfaceVersion and GetServerTime take a client
 * handle.
 */
using System;
using System.ServiceModel;

namespace StatusServiceContract
{
   [ServiceContract(Namespace = "aa", Name = "Stat")]
   public interface IStatusServiceContract
   {
      [OperationContract(Name = "GetV")]
      uint GetInterfaceVersion(out uint Version);

      /// <summary>
      /// Server time arrives as raw bytes, with its size listed after the buffer rather than before
      /// it.
      /// </summary>
      [OperationContract()]
      uint GetServerTime(out byte[] pSysTime,
                                 out uint sysTimeSize
                                 );


      /// <summary>
      /// Each detail of the error goes as a separate int or string field; only the uint code comes
      /// back.
      /// </summary>
      [OperationContract()]
      uint LogError(uint clientHandle,
                     int errorLevel,
                     int destination,
                     int queueTime,
                     int errorCode,
                     int lineNumber,
                     int hasParam,
                     int moduleID,
                     int sys_err,
                     string hostName,
                     string file,
                     string stringParam
                 );

      [OperationContract()]
      uint GetTimeZoneInfo(uint handle,
                     string timeZoneName,
                     out bool isDaylight,
                     out byte[] tzInfo
                 );



      [OperationContract()]
      uint IsDBCaseSensitive(uint handle,
                     out bool IsDBCaseSensitive
                 );

      [OperationContract()]
      uint GetSystemTimeZoneName(uint clientHandle,
                                 out string sysTimeZoneName
                                    );


   }
}
