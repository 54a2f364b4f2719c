/*
 * Request that starts a tag query, carrying a string filter and a 32-bit query id that the caller
 * supplies as "qi".
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "TLQR", Namespace = "NCH" )]
    public class StartTagQueryRequest: ProcessHistorianRequest
    {
        [DataMember( Name = "f" )]
        public string Filter { get; set; }

        [DataMember( Name = "qi" )]
        public UInt32 QueryId { get; set; }
    }
}
