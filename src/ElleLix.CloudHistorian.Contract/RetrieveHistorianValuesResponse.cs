/*
 * Returns values as IEnumerable<HistorianValue>; like its request, the contract uses default name
 * and namespace.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract]
    public class RetrieveHistorianValuesResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "VV")]
        public IEnumerable<HistorianValue> Values { get; set; }
    }
}
