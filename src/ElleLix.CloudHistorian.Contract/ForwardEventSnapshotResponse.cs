/*
 * Empty reply to one chunk; only the inherited Error field is carried.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "IEP", Namespace = "NCH")]
    public class ForwardEventSnapshotResponse : ProcessHistorianResponse
    {
    }
}
