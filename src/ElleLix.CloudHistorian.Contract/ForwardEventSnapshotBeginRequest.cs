/*
 * Announces an event snapshot's time range and total byte size. The reply's SnapshotId is the
 * value the chunk and end requests carry. Member a holds EndTime and member b the start time.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "JER", Namespace = "NCH")]
    public class ForwardEventSnapshotBeginRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "a")]
        public DateTime EndTime { get; set; }

        [DataMember(Name = "b")]
        public DateTime StarTime { get; set; }

        [DataMember(Name = "c")]
        public ulong TotalSize { get; set; }
    }
}
