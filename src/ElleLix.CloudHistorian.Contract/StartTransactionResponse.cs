/*
 * Reply that returns the Guid of the started transaction; StoreRevisionValuesRequest carries a
 * TransactionId of the same type.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "STR", Namespace = "NCH" )]
    public class StartTransactionResponse : ProcessHistorianResponse
    {
        [DataMember( Name = "a" )]
        public Guid TransactionId { get; set; }
    }
}
