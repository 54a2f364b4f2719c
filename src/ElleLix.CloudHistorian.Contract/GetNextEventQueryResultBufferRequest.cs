/*
 * Identifies the event query by its uint handle; the paired response returns one byte buffer.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "QNQE", Namespace = "NCH")]
    public class GetNextEventQueryResultBufferRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "q")]
        public uint QueryHandle { get; set; }
    }
}
