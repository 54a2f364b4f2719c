/*
 * Reply to starting a value query; it has the same shape as the event query reply but its own
 * contract name, QSR.
 */
using System;
using System.Runtime.Serialization;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "QSR", Namespace = "NCH" )]
    public class StartQueryResponse : ProcessHistorianResponse
    {
        [DataMember( Name = "h" )]
        public UInt32 QueryHandle { get; set; }

        [DataMember( Name = "q" )]
        public Byte[] ResponseBuffer { get; set; }
    }
}
