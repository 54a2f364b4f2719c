/*
 * Sends tag names and source ids packed into one byte array; this class does not interpret the
 * packing.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "GDQ", Namespace = "NCH")]
    public class GetTagidsByTagnameAndSourceRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "t")]
        public byte[] TagnameSourceIdBytes { get; set; }
    }
}
