/*
 * Empty reply; only the inherited Error field is carried.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "QERE", Namespace = "NCH")]
    public class EndEventQueryResponse : ProcessHistorianResponse
    {
    }
}
