/*
 * Returns an array of tag ids under member T, alongside the inherited Error.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "SEP", Namespace = "NCH")]
    public class ForwardSnapshotEndResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "T")]
        public Guid[] MissingTagIds { get; set; }
    }
}
