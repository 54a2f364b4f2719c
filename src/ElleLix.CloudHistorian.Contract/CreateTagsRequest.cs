/*
 * Carries an array of TagConfiguration entries, sent under the inherited session id.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "CTSR", Namespace = "NCH")]
    public class CreateTagsRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "c")]
        public TagConfiguration[] Configuration { get; set; }
    }
}
