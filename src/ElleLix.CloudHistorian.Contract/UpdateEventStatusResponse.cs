/*
 * Reply that carries the server's event status as raw bytes, mirroring the request's single
 * member.
 */
using System;
using System.Runtime.Serialization;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "UER", Namespace = "NCH" )]
    public class UpdateEventStatusResponse : ProcessHistorianResponse
    {
        [DataMember( Name = "a" )]
        public  Byte[] ServerStatus { get; set; }
    }
}
