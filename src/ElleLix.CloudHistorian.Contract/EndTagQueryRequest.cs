/*
 * Identifies the tag query to end by a uint handle, serialized as member q.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "ETQQ", Namespace = "NCH")]
    public class EndTagQueryRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "q")]
        public uint QueryHandle { get; set; }
    }
}
