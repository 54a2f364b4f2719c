/*
 * Returns tag ids packed into one byte array; this class does not interpret the packing.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "GDR", Namespace = "NCH")]
    public class GetTagidsByTagnameAndSourceResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "i")]
        public byte[] TagIdBytes { get; set; }
    }
}
