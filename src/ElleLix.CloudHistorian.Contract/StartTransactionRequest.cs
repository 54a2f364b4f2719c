/*
 * Request that starts a data transaction; it declares no members beyond those it inherits.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
namespace ElleLix.CloudHistorian.Contract
{
    [DataContract( Name = "STQ", Namespace = "NCH" )]
    public class StartTransactionRequest : ProcessHistorianRequest
    {
    }
}
