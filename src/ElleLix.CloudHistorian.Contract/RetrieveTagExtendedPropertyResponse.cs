/*
 * Returns property groups, each naming a tag and its extended properties, reusing the same group
 * type that the add request sends.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "RTEPP", Namespace = "NCH")]
    public class RetrieveTagExtendedPropertyResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "tepgs")]
        public TagExtendedPropertyGroup[] TagExtendedProperties { get; set; }
    }
}
