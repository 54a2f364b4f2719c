/*
 * Reply to a revision store; it declares no members of its own.
 */
using System.Runtime.Serialization;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract(Name = "SRR", Namespace = "NCH")]
    public class StoreRevisionValuesResponse : ProcessHistorianResponse
    {
    }
}
