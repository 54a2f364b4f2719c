/*
 * Empty reply; only the inherited Error field is carried.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "DP", Namespace = "NCH")]
    public class EnqueueTagDataPacketResponse : ProcessHistorianResponse
    {
    }
}
