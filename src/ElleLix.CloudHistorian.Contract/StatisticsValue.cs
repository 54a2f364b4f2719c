/*
 * One named statistic. Value is typed object, so any runtime type it holds must be known to the
 * data contract serializer.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "STATSVAL", Namespace = "NCH" )]
    public class StatisticsValue
    {

        [DataMember( Name = "sn" )]
        public string Name { get; set; }

        [DataMember( Name = "sv" )]
        public object Value { get; set; }
    }
}
