/*
 * Carries client information as one byte array for an event connection; its layout is not
 * interpreted here.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "OER2", Namespace = "NCH")]
    public class OpenEventConnectionRequest2 : ProcessHistorianRequest
    {
        [DataMember(Name = "a")]
        public byte[] ClientInfo { get; set; }
    }
}
