/*
 * Returns an array of event ids under member T, alongside the inherited Error.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "KEP", Namespace = "NCH")]
    public class ForwardEventSnapshotEndResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "T")]
        public Guid[] MissingEventIds { get; set; }
    }
}
