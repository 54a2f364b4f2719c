/*
 * Returns tag metadata as one serialized byte array; this class does not interpret its layout.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "TMP", Namespace = "NCH")]
    public class RetrieveTagMetadataResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "s")]
        public byte[] SerializedTagMetadata { get; set; }
    }
}
