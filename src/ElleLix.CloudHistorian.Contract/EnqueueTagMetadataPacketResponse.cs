/*
 * Inherits the CreateTagResponse array from CreateTagsResponse, under its own contract name.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "MP", Namespace = "NCH")]
    public class EnqueueTagMetadataPacketResponse : CreateTagsResponse
    {
    }
}
