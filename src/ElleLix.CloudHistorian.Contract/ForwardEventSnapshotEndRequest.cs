/*
 * Names the event snapshot to finish by the Guid returned when it began.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "KER", Namespace = "NCH")]
    public class ForwardEventSnapshotEndRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "a")]
        public Guid SnapshotId { get; set; }
    }
}
