/*
 * Reply to starting an event query, returning a 32-bit query handle and a response buffer of raw
 * bytes.
 */
using System;
using System.Runtime.Serialization;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "QSRE", Namespace = "NCH" )]
    public class StartEventQueryResponse : ProcessHistorianResponse
    {
        [DataMember( Name = "h" )]
        public UInt32 QueryHandle { get; set; }

        [DataMember( Name = "q" )]
        public Byte[] ResponseBuffer { get; set; }
    }
}
