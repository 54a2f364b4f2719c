/*
 * Carries property groups, each naming a tag and its extended properties, sent under the inherited
 * session id.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "TEPREQ", Namespace = "NCH")]
    public class AddTagExtendedPropertyRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "tepgs")]
        public TagExtendedPropertyGroup[] TagExtendedPropertyGroups { get; set; }
    }
}
