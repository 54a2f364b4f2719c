/*
 * Returns a SessionId string, the same kind of value every request base sends.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "OP", Namespace = "NCH")]
    public class OpenConnectionResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "a")]
        public string SessionId { get; set; }
    }
}
