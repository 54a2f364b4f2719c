/*
 * Reports one tag's outcome by name, with a text message and a HistorianError. The add and delete
 * extended property responses return arrays of these as FailedResults.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "TEPT", Namespace = "NCH")]
    public class TagExtendedPropertyResult
    {
        [DataMember(Name = "e")]
        public string ErrorMessage { get; set; }

        [DataMember(Name = "tn")]
        public string TagName { get; set; }

        [DataMember(Name = "he")]
        public HistorianError Error { get; set; }
    }
}
