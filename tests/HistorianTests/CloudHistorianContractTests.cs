/*
 * Checks the cloud historian contract types: the error results from ResultFactory, the short names
 * and actions of the WCF storage contract, and how the data contracts serialize. The Serialize
 * helper writes a value with DataContractSerializer, reads it back into its out parameter and
 * returns the written XML. Each test can therefore assert both on wire element names and on the
 * round-tripped object. HistorianValue equality gets its own test, which shows which fields take
 * part in it.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using System.Xml.Linq;
using ElleLix.CloudHistorian.Contract;
using Xunit;

namespace HistorianTests
{
    public class CloudHistorianContractTests
    {
        /// <summary>
        /// The read and the parse share one stream: Position is reset before ReadObject, and
        /// ToArray returns the whole buffer whatever the position, so the returned XML is exactly
        /// what was written.
        /// </summary>
        private static XElement Serialize<T>(T value, out T back)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                back = (T)serializer.ReadObject(stream);
                return XElement.Parse(System.Text.Encoding.UTF8.GetString(stream.ToArray()));
            }
        }

        [Fact]
        public void ResultFactoryBranches()
        {
            var good = ResultFactory.MakeGoodResult();
            var made = ResultFactory.MakeResult(ErrorCode.Success, 3);
            // An access error of type HistorianAccess_NO becomes a success code even though 42 is
            // passed; the type 2 call keeps both 42 and 2 as given.
            var noError = ResultFactory.MakeResultFromHistorianAccessError(42, (byte)ErrorType.HistorianAccess_NO);
            var severe = ResultFactory.MakeResultFromHistorianAccessError(42, 2);

            Assert.Equal((ulong)ErrorCode.Success, good.ErrorCode);
            Assert.Equal(0, good.ErrorType);
            Assert.Equal(3, made.ErrorType);
            Assert.Equal((ulong)ErrorCode.Success, noError.ErrorCode);
            Assert.Equal(42UL, severe.ErrorCode);
            Assert.Equal(2, severe.ErrorType);
        }

        [Fact]
        public void StorageContractUsesShortOperationNames()
        {
            // ContractDescription reads the contract attributes by reflection, so no service has
            // to be hosted for these checks.
            var contract = ContractDescription.GetContract(typeof(IProcessHistorianStorage));

            Assert.Equal("S", contract.Name);
            Assert.Equal("NCH", contract.Namespace);
            // The action of OpenConnection is the namespace, the contract name and a short
            // operation name joined by slashes.
            Assert.Equal("NCH/S/A", contract.Operations.Single(o => o.SyncMethod.Name == "OpenConnection").Messages[0].Action);
            Assert.Contains(contract.Operations, o => o.Name == "HED");
        }

        [Fact]
        public void RequestsAndValuesTravelUnderShortWireNames()
        {
            var request = new OpenConnectionRequest { SessionId = "s1", DataSourceId = Guid.NewGuid(), Token = "t" };
            var xml = Serialize(request, out var requestBack);

            Assert.Equal("OR", xml.Name.LocalName);
            // The wire elements are checked by name and in order, so renaming or reordering the
            // data members fails here.
            Assert.Equal(new[] { "S", "a", "b" }, xml.Elements().Select(e => e.Name.LocalName));
            Assert.Equal(request.DataSourceId, requestBack.DataSourceId);
            Assert.Equal("s1", requestBack.SessionId);

            var value = new HistorianValue { TagId = Guid.NewGuid(), Time = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), Value = 12.5, OPCQuality = 192 };
            xml = Serialize(value, out var valueBack);
            Assert.Equal("HV", xml.Name.LocalName);
            Assert.Equal(12.5, valueBack.Value);
            // Equality compares values rather than references; the last test pins down which
            // fields count.
            Assert.Equal(value, valueBack);

            var response = new OpenConnectionResponse { Error = ResultFactory.MakeGoodResult() };
            xml = Serialize(response, out var responseBack);
            // The error travels as the first element, named E.
            Assert.Equal("E", xml.Elements().First().Name.LocalName);
            Assert.Equal((ulong)ErrorCode.Success, responseBack.Error.ErrorCode);
        }

        [Fact]
        public void TagMetadataCarriesConfigurationKeysAndItsOwn()
        {
            var metadata = new TagMetadata { TagName = "T", AcquisitionType = 7, Namespace = "N", TagId = Guid.NewGuid() };
            var xml = Serialize(metadata, out var back);
            var names = xml.Elements().Select(e => e.Name.LocalName).ToList();

            Assert.Equal("TM", xml.Name.LocalName);
            // Y and Z come last, after 25 other elements, one of which is a lowercase y; XML names
            // are case sensitive, so y and Y are separate members.
            Assert.Equal(27, names.Count);
            Assert.Contains("y", names);
            Assert.Equal(new[] { "Y", "Z" }, names.Skip(25));
            Assert.Equal(7, back.AcquisitionType);
            Assert.Equal("N", back.Namespace);
        }

        [Fact]
        public void ValueEqualityUsesTagTimeQualityAndValueOnly()
        {
            var id = Guid.NewGuid();
            var time = DateTime.UtcNow;
            // The local helper fixes the tag and the time, so that only the value and the quality
            // vary between instances.
            HistorianValue Make(object v, ushort quality = 192) =>
                new HistorianValue { TagId = id, Time = time, OPCQuality = quality, Value = v };
            var a = Make(1);
            var b = Make(1);
            // These three fields differ from those of a, yet neither == nor the hash code changes.
            b.TagName = "other";
            b.QualityDetail = 9;
            b.ApplyScaling = true;

            Assert.True(a == b);
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            // A boxed int 1 and a boxed long 1 are unequal, so the comparison depends on the
            // value's type as well.
            Assert.True(a != Make(1L));
            Assert.True(a != Make(1, 0));
            Assert.False(a.Equals((object)null));
            // The == operator accepts null on both sides without throwing, and two null values
            // compare equal.
            Assert.True((HistorianValue)null == null);
            Assert.Equal(Make(null), Make(null));
        }
    }
}
