/*
 * Groups the extended properties of one tag by its name; add requests and retrieve responses carry
 * arrays of these.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "TEPG", Namespace = "NCH")]
    public class TagExtendedPropertyGroup
    {
        [DataMember(Name = "tn")]
        public string TagName { get; set; }

        [DataMember(Name = "ep")]
        public TagExtendedProperty[] TagExtendedProperties { get; set; }
    }
}
