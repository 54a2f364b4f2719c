/*
 * Reply to a tag query start, returning a query handle and the number of tags, both unsigned
 * 32-bit values.
 */
using System;
using System.Runtime.Serialization;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "TLQQ", Namespace = "NCH" )]
    public class StartTagQueryResponse : ProcessHistorianResponse
    {
        [DataMember( Name = "h" )]
        public UInt32 QueryHandle { get; set; }

        [DataMember( Name = "c" )]
        public UInt32 TagCount { get; set; }
    }
}
