/*
 * Returns one result byte buffer for an event query; this class does not interpret its layout.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "QNRE", Namespace = "NCH")]
    public class GetNextEventQueryResultBufferResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "r")]
        public byte[] ResultBuffer { get; set; }
    }
}
