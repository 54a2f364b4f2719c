/*
 * Empty reply to one chunk; only the inherited Error field is carried.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "SP", Namespace = "NCH")]
    public class ForwardSnapshotResponse : ProcessHistorianResponse
    {
    }
}
