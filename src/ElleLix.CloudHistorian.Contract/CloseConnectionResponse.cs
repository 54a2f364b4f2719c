/*
 * Has no fields of its own; only the inherited Error is returned.
 */
using System.Runtime.Serialization;

namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "CP", Namespace = "NCH")]
    public class CloseConnectionResponse : ProcessHistorianResponse
    {
    }
}
