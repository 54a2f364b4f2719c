/*
 * Announces a snapshot's time range and total byte size. The reply's SnapshotId is carried by the
 * chunk and end requests. Member a holds EndTime and member b the start time.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "SBR", Namespace = "NCH")]
    public class ForwardSnapshotBeginRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "a")]
        public DateTime EndTime { get; set; }

        [DataMember(Name = "b")]
        public DateTime StarTime { get; set; }

        [DataMember(Name = "c")]
        public ulong TotalSize { get; set; }
    }
}
