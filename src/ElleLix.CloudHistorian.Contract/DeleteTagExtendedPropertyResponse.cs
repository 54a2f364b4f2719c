/*
 * Matches AddTagExtendedPropertyResponse in shape, with an overall status, a message and failed
 * per-tag results. It uses its own member names (dr, ds, dem), so the two replies do not share
 * wire names.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "DELTEPRES", Namespace = "NCH")]
    public class DeleteTagExtendedPropertyResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "dr")]
        public TagExtendedPropertyResult[] FailedResults { get; set; }

        [DataMember(Name = "ds")]
        public TagExtendedPropertyStatus OperationStatus { get; set; }

        [DataMember(Name = "dem")]
        public string ErrorMessage { get; set; }
    }
}
