/*
 * Returns an array of CreateTagResponse, each with its own tag id and Error, beside this reply's
 * Error.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "CTSP", Namespace = "NCH")]
    public class CreateTagsResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "RR")]
        public CreateTagResponse[] TagCreationReponses { get; set; }
    }
}
