/*
 * Empty reply to a value batch, so only the inherited Error field travels.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "VP", Namespace = "NCH")]
    public class AddHistorianValuesResponse : ProcessHistorianResponse
    {
    }
}
