/*
 * Empty reply; only the inherited Error field is carried.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "ETQR", Namespace = "NCH")]
    public class EndTagQueryResponse : ProcessHistorianResponse
    {
    }
}
