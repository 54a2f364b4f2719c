/*
 * Identifies the query by its uint handle; the paired response returns one byte buffer.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "QNQ", Namespace = "NCH")]
    public class GetNextQueryResultBufferRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "q")]
        public uint QueryHandle { get; set; }
    }
}
