/*
 * Carries a pre-serialized byte payload; this class does not interpret its layout.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "HEDR", Namespace = "NCH")]
    public class EnqueueEventDataPacketRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "d")]
        public byte[] SerializedBytes { get; set; }
    }
}
