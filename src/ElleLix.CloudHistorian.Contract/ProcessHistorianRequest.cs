/*
 * Base for every request here; its SessionId is serialized as member S, and the contract takes
 * default naming.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract]
    public class ProcessHistorianRequest
    {
        [DataMember(Name = "S")]
        public string SessionId { get; set; }
    }
}
