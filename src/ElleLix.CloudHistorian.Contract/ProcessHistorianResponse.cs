/*
 * Base for every response here; its HistorianError is serialized as member E, with default
 * contract naming.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract]
    public class ProcessHistorianResponse
    {
        [DataMember(Name = "E")]
        public HistorianError Error { get; set; }
    }
}
