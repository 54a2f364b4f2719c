/*
 * Asks for a page of tags from a query. It carries the query handle, a query type, a start index
 * and a tag count, sent under the inherited session id.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "QTLQ", Namespace = "NCH")]
    public class QueryTagRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "q")]
        public uint QueryHandle { get; set; }

        [DataMember(Name = "t")]
        public ushort QueryType { get; set; }

        [DataMember(Name = "s")]
        public uint StartIndex { get; set; }

        [DataMember(Name = "c")]
        public uint TagCount { get; set; }
    }
}
