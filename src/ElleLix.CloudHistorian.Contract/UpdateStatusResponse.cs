/*
 * Reply that carries the server's status as raw bytes, mirroring the request's single member.
 */
using System;
using System.Runtime.Serialization;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "UR", Namespace = "NCH" )]
    public class UpdateStatusResponse : ProcessHistorianResponse
    {
        [DataMember( Name = "a" )]
        public Byte[] ServerStatus { get; set; }
    }
}
