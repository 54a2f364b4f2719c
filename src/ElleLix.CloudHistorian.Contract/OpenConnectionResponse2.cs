/*
 * Returns server information as one byte array; this class does not interpret its layout.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "OP2", Namespace = "NCH")]
    public class OpenConnectionResponse2 : ProcessHistorianResponse
    {
        [DataMember(Name = "a")]
        public byte[] ServerInfo { get; set; }
    }
}
