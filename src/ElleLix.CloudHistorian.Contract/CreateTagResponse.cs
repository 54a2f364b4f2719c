/*
 * Carries one tag id plus its own Error; CreateTagsResponse returns an array of these.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "CTRP", Namespace = "NCH")]
    public class CreateTagResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "a")]
        public Guid TagId { get; set; }
    }
}
