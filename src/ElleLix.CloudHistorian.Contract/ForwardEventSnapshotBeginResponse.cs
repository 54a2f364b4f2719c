/*
 * Returns the Guid that ForwardEventSnapshotRequest and ForwardEventSnapshotEndRequest identify
 * the snapshot by.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "JEP", Namespace = "NCH")]
    public class ForwardEventSnapshotBeginResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "a")]
        public Guid SnapshotId { get; set; }
    }
}
