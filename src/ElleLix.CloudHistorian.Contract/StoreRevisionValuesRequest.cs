/*
 * Request that stores one chunk of revised values as raw bytes under the Guid from a started
 * transaction. It also carries an unsigned operation timeout, whose unit this contract does not
 * state.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "SRQ", Namespace = "NCH" )]
    public class StoreRevisionValuesRequest : ProcessHistorianRequest
    {
        [DataMember( Name = "a" )]
        public Guid TransactionId { get; set; }

        [DataMember( Name = "b" )]
        public Byte[] RevisionValuesChunk { get; set; }

        [DataMember( Name = "c" )]
        public uint OperationTimeout { get; set; }
    }
}
