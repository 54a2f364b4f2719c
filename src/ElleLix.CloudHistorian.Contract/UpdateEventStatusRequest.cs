/*
 * Request that carries the client's event status as an opaque byte array, serialized under the
 * member name "a".
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "UEQ", Namespace = "NCH" )]
    public class UpdateEventStatusRequest : ProcessHistorianRequest
    {
        [DataMember( Name = "a" )]
        public Byte[] ClientStatus { get; set; }
    }
}
