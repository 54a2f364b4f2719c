/*
 * Carries the tag names whose extended properties are wanted, under the inherited session id.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "RTEPREQ", Namespace = "NCH")]
    public class RetrieveTagExtendedPropertyRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "tn")]
        public string[] TagNames { get; set; }
    }
}
