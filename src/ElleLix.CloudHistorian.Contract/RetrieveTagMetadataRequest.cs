/*
 * Carries the tag names whose metadata is wanted, under the inherited session id.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "TMR", Namespace = "NCH")]
    public class RetrieveTagMetadataRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "a")]
        public string[] TagNames { get; set; }
    }
}
