/*
 * Request contract that sends a collection of named statistic values, serialized as "svl", to the
 * storage service's AddStatistics operation.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "STATSREQ", Namespace = "NCH" )]
    public class AddStatisticsRequest : ProcessHistorianRequest
    {

        [DataMember( Name = "svl" )]
        public ICollection<StatisticsValue> Statistics { get; set; }

    }
}
