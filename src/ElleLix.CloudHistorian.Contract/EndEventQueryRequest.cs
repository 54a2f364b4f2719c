/*
 * Identifies the event query to end by its uint handle, serialized as member q.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "QEQE", Namespace = "NCH")]
    public class EndEventQueryRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "q")]
        public uint QueryHandle { get; set; }
    }
}
