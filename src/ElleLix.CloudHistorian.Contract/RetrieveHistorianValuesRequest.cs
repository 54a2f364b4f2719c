/*
 * Filters values by an optional time range and an optional tag given by id or name. IsRequired =
 * false lets a payload that omits any member still deserialize, leaving it null. The contract uses
 * default name and namespace, unlike most types here.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract]
    public class RetrieveHistorianValuesRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "a", IsRequired = false)]
        public DateTime? EndTime { get; set; }

        [DataMember(Name = "b", IsRequired = false)]
        public DateTime? StartTime { get; set; }

        [DataMember(Name = "c", IsRequired = false)]
        public Guid? TagId { get; set; }

        [DataMember(Name = "d", IsRequired = false)]
        public string TagName { get; set; }
    }
}
