/*
 * Identifies the query to end by a uint handle; same shape as EndEventQueryRequest, different
 * contract name.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "QEQ", Namespace = "NCH")]
    public class EndQueryRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "q")]
        public uint QueryHandle { get; set; }
    }
}
