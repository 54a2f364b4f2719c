/*
 * Carries a data source id and a token string; the reply returns a SessionId string, the same kind
 * of value the request base sends.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "OR", Namespace = "NCH")]
    public class OpenConnectionRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "a")]
        public Guid DataSourceId { get; set; }

        [DataMember(Name = "b")]
        public string Token { get; set; }
    }
}
