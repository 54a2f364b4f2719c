/*
 * Returns server information as one byte array for an event connection; its layout is not
 * interpreted here.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "OEP2", Namespace = "NCH")]
    public class OpenEventConnectionResponse2 : ProcessHistorianResponse
    {
        [DataMember(Name = "a")]
        public byte[] ServerInfo { get; set; }
    }
}
