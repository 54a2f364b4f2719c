/*
 * Request that opens a value query; it has the same shape as the event query request but a
 * distinct contract name, QSQ.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "QSQ", Namespace = "NCH" )]
    public class StartQueryRequest : ProcessHistorianRequest
    {
        [DataMember( Name = "t" )]
        public UInt16 RequestType { get; set; }

        [DataMember( Name = "b" )]
        public Byte[] RequestBytes { get; set; }
    }
}
