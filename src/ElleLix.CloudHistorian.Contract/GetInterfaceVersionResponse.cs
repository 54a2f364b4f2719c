/*
 * Returns a uint version number, serialized as member a, with the inherited Error.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "GI", Namespace = "NCH")]
    public class GetInterfaceVersionResponse : ProcessHistorianResponse
    {
        [DataMember(Name = "a")]
        public uint Version { get; set; }
    }
}
