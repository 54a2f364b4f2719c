/*
 * Pairs a ulong error code with a one-byte error type; ResultFactory builds these, and every
 * response base carries one.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "HE", Namespace = "NCH")]
    public class HistorianError
    {
        [DataMember(Name = "c")]
        public ulong ErrorCode { get; set; }

        [DataMember(Name = "t")]
        public byte ErrorType { get; set; }
    }
}
