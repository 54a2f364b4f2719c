/*
 * Carries a batch of HistorianValue records; the session id comes from the inherited request base.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "VR", Namespace = "NCH")]
    public class AddHistorianValuesRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "v")]
        public HistorianValue[] Values { get; set; }
    }
}
