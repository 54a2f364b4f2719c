/*
 * Reply contract for AddStatistics; apart from its inherited base members, it adds only a text
 * error message serialized as "sem".
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "STATSRES", Namespace = "NCH" )]
    public class AddStatisticsResponse : ProcessHistorianResponse
    {
        [DataMember( Name = "sem" )]
        public string ErrorMessage { get; set; }
    }
}
