/*
 * Returns the Guid that ForwardSnapshotRequest and ForwardSnapshotEndRequest identify the snapshot
 * by.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "SBP", Namespace = "NCH")]
    public class ForwardSnapshotBeginResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "a")]
        public Guid SnapshotId { get; set; }
    }
}
