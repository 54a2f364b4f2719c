/*
 * Carries the tag ids to check; its paired response returns an array named UnknownTags.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "ETR", Namespace = "NCH")]
    public class CheckForExistenceOfTagsRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "a")]
        public Guid[] TagIds { get; set; }
    }
}
