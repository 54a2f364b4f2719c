/*
 * Empty reply; only the inherited Error field is carried.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "QER", Namespace = "NCH")]
    public class EndQueryResponse : ProcessHistorianResponse
    {
    }
}
