/*
 * Names one tag and the property names to remove from it; DeleteTagExtendedPropertyRequest sends
 * an array of these.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "DELTEPG", Namespace = "NCH")]
    public class DeleteTagExtendedPropertyGroup
    {
        [DataMember(Name = "dtn")]
        public string TagName { get; set; }

        [DataMember(Name = "dpn")]
        public string[] PropertyNames { get; set; }
    }
}
