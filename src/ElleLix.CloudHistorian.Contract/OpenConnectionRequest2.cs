/*
 * Carries client information as one byte array; this class does not interpret its layout.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "OR2", Namespace = "NCH")]
    public class OpenConnectionRequest2 : ProcessHistorianRequest
    {
        [DataMember(Name = "a")]
        public byte[] ClientInfo { get; set; }
    }
}
