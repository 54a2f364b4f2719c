/*
 * Reply to adding extended properties. It holds an overall status, a text message and an array of
 * per-tag results named as failures, next to the inherited Error.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "TEPRES", Namespace = "NCH")]
    public class AddTagExtendedPropertyResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "r")]
        public TagExtendedPropertyResult[] FailedResults { get; set; }

        [DataMember(Name = "s")]
        public TagExtendedPropertyStatus OperationStatus { get; set; }

        [DataMember(Name = "em")]
        public string ErrorMessage { get; set; }
    }
}
