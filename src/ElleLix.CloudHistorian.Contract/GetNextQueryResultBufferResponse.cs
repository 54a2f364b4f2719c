/*
 * Returns one result byte buffer for a query; this class does not interpret its layout.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "QNR", Namespace = "NCH")]
    public class GetNextQueryResultBufferResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "r")]
        public byte[] ResultBuffer { get; set; }
    }
}
