/*
 * Has no fields of its own; only the inherited session id is sent.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "CR", Namespace = "NCH")]
    public class CloseConnectionRequest : ProcessHistorianRequest
    {
    }
}
