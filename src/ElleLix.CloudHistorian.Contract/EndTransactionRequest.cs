/*
 * Names a transaction by Guid and carries a boolean Commit flag, serialized as members a and b.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "ETQ", Namespace = "NCH")]
    public class EndTransactionRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "a")]
        public Guid TransactionId { get; set; }

        [DataMember(Name = "b")]
        public bool Commit { get; set; }
    }
}
