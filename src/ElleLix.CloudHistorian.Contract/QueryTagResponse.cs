/*
 * Returns a page of tags: the query handle, tag names, a tag metadata byte buffer, and a NextIndex
 * that matches the request's StartIndex in type.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "QTLR", Namespace = "NCH")]
    public class QueryTagResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "q")]
        public uint QueryHandle { get; set; }

        [DataMember(Name = "t")]
        public string[] TagNames { get; set; }

        [DataMember(Name = "i")]
        public uint NextIndex { get; set; }

        [DataMember(Name = "tb")]
        public byte[] TagMetadataBuffer { get; set; }
    }
}
