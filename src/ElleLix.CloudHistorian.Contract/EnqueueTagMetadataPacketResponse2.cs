/*
 * Returns a byte array named TagStatus instead of the per-tag response objects of the first
 * variant.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "MP2", Namespace = "NCH")]
    public class EnqueueTagMetadataPacketResponse2 : ProcessHistorianResponse
    {
        [DataMember(Name = "a")]
        public byte[] TagStatus { get; set; }
    }
}
