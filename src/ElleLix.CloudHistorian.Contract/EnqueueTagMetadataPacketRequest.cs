/*
 * Carries a pre-serialized byte payload; this class does not interpret its layout.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "MR", Namespace = "NCH")]
    public class EnqueueTagMetadataPacketRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "d")]
        public byte[] SerializedBytes { get; set; }
    }
}
