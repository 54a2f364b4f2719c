/*
 * Carries an array of DeleteTagExtendedPropertyGroup entries, so one request can name several tags
 * under one session.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "DELTEPGREQ", Namespace = "NCH")]
    public class DeleteTagExtendedPropertyRequest : ProcessHistorianRequest
    {
        [DataMember(Name = "dtepgs")]
        public DeleteTagExtendedPropertyGroup[] DeleteTagExtendedPropertyGroups { get; set; }
    }
}
