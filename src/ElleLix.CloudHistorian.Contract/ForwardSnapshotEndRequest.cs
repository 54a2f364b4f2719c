/*
 * Names the snapshot to finish by the Guid returned when it began.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "SER", Namespace = "NCH")]
    public class ForwardSnapshotEndRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "a")]
        public Guid SnapshotId { get; set; }
    }
}
