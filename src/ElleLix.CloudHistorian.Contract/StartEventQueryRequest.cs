/*
 * Request that opens an event query, carrying a 16-bit request type and a payload that this
 * contract passes through as raw bytes.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "QSQE", Namespace = "NCH" )]
    public class StartEventQueryRequest : ProcessHistorianRequest
    {
        [DataMember( Name = "t" )]
        public UInt16 RequestType { get; set; }

        [DataMember( Name = "b" )]
        public Byte[] RequestBytes { get; set; }
    }
}
