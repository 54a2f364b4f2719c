/*
 * Returns an array of tag ids, serialized as member a, alongside the inherited Error.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "ETP", Namespace = "NCH")]
    public class CheckForExistenceOfTagsResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "a")]
        public Guid[] UnknownTags { get; set; }
    }
}
