/*
 * Checks through WCF ContractDescription that each versioned service contract keeps one contract
 * name across versions, and that its latest version exposes every action of the first. Each data
 * row gives the first contract type, the latest contract type and the name they must share. The
 * storage row uses one type for both, so it compares that contract with itself.
 */
using System;
using System.Linq;
using System.ServiceModel.Description;
using Xunit;

namespace HistorianTests
{
    public class ServiceContractTests
    {
        [Theory]
        [InlineData(typeof(RetrievalServiceContract.IRetrievalServiceContract), typeof(RetrievalServiceContract.IRetrievalServiceContract4), "Retr")]
        [InlineData(typeof(StatusServiceContract.IStatusServiceContract), typeof(StatusServiceContract.IStatusServiceContract2), "Stat")]
        [InlineData(typeof(TransactionServiceContract.ITransactionServiceContract), typeof(TransactionServiceContract.ITransactionServiceContract2), "Trx")]
        [InlineData(typeof(HistoryServiceContract.IHistoryServiceContract), typeof(HistoryServiceContract.IHistoryServiceContract2), "Hist")]
        [InlineData(typeof(StorageServiceContract.IStorageServiceContract), typeof(StorageServiceContract.IStorageServiceContract), "Storage")]
        public void LaterVersionExtendsTheFirstUnderOneName(Type first, Type latest, string name)
        {
            var v1 = ContractDescription.GetContract(first);
            var vn = ContractDescription.GetContract(latest);

            Assert.Equal(name, v1.Name);
            Assert.Equal(name, vn.Name);
            Assert.Equal("aa", vn.Namespace);
            var actions = vn.Operations.Select(o => o.Messages[0].Action).ToList();
            // The sets hold action strings, so a later version that changed an inherited action
            // would fail this check.
            Assert.Subset(actions.ToHashSet(), v1.Operations.Select(o => o.Messages[0].Action).ToHashSet());
            // Every contract under test must offer a GetV operation in its latest version.
            Assert.Contains("aa/" + name + "/GetV", actions);
        }

        [Fact]
        public void EmptyOperationContractUsesTheMethodName()
        {
            var contract = ContractDescription.GetContract(typeof(RetrievalServiceContract.IRetrievalServiceContract));
            var valid = contract.Operations.Single(o => o.Name == "IsTagnameValid");

            // The action ends with the method name itself, and one body part of the request is
            // typed TagType.
            Assert.Equal("aa/Retr/IsTagnameValid", valid.Messages[0].Action);
            Assert.Contains(valid.Messages[0].Body.Parts, p => p.Type == typeof(ElleLix.CloudHistorian.Contract.TagType));
        }

        [Fact]
        public void HistoryTimeOutResultComesBackInTheReply()
        {
            var contract = ContractDescription.GetContract(typeof(HistoryServiceContract.IHistoryServiceContract));
            var timeout = contract.Operations.Single(o => o.Name == "SetT");

            // Messages[1] is the reply message, and its pRet part carries the result as a uint.
            Assert.Equal(typeof(uint), Assert.Single(timeout.Messages[1].Body.Parts, p => p.Name == "pRet").Type);
        }
    }
}
