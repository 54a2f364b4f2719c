/*
 * Prints a console tour of the referenced libraries, one section after another, with no state
 * shared between sections. First it loads the WCF contract description of five service contract
 * interfaces. Then it builds localized tag properties, makes results and round-trips two data
 * contracts through DataContractSerializer. Last it encrypts, decrypts, signs and verifies text
 * with a certificate, and protects and unprotects text. RoundTrip and Serialize are the only
 * helpers: together they write an object to XML, read it back and compare by writing it again.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using System.Xml.Linq;
using ElleLix;
using ElleLix.CloudHistorian.Contract;
using Historian.CBE;
using Historian.DPAPI;

namespace HistorianExample
{
    internal static class Program
    {
        private static void Main()
        {
            Console.WriteLine("== RetrievalServiceContract: service contracts");
            foreach (var type in new[]
            {
                typeof(RetrievalServiceContract.IRetrievalServiceContract4), typeof(StatusServiceContract.IStatusServiceContract2),
                typeof(StorageServiceContract.IStorageServiceContract), typeof(TransactionServiceContract.ITransactionServiceContract2),
                typeof(HistoryServiceContract.IHistoryServiceContract2),
            })
            {
                // GetContract reflects over the interface's ServiceContract and OperationContract
                // attributes and throws InvalidOperationException for a type without
                // ServiceContract, so every type in the array must carry that attribute.
                var contract = ContractDescription.GetContract(type);
                Console.WriteLine($"{type.Name}: contract {contract.Namespace}/{contract.Name}, {contract.Operations.Count} operations");
            }

            Console.WriteLine("== ElleLix: localized properties");
            var group = new TagLocalizedPropertyGroup { TagName = "Reactor.Temp" };
            group.Add(new TagLocalizedProperty { LCID = 1033, PropertyName = "Description", PropertyValue = "Reactor temperature" });
            group.Add(new TagLocalizedProperty { LCID = 1031, PropertyName = "Description", PropertyValue = "Reaktortemperatur" });
            var groups = new TagLocalizedPropertyGroupList();
            groups.Add(group);
            // The lookup uses "DESCRIPTION" in capitals against a property added as "Description".
            // Item(5) asks past the two properties added. The line prints whatever these calls
            // return, so its output shows how the group handles letter case and an index out of
            // range.
            Console.WriteLine($"{groups.Item(0).TagName}: 1031 description = {group.GetProperty(1031, "DESCRIPTION").PropertyValue}; " +
                $"{group.GetProperties(1033).Count} property for 1033; Item(5) is {(group.Item(5) == null ? "null" : "set")}");

            Console.WriteLine("== ElleLix.CloudHistorian.Contract: results and wire names");
            // Both calls pass 17. This one casts ErrorType.HistorianAccess_NO to byte, while the
            // next passes a raw 1, so the printed codes show how the second argument changes the
            // result.
            var fromAccess = ResultFactory.MakeResultFromHistorianAccessError(17, (byte)ErrorType.HistorianAccess_NO);
            var severe = ResultFactory.MakeResultFromHistorianAccessError(17, 1);
            Console.WriteLine($"good {ResultFactory.MakeGoodResult().ErrorCode}; access type 0 -> code {fromAccess.ErrorCode}; type 1 -> code {severe.ErrorCode}");
            // Guid.NewGuid and DateTime.UtcNow make the XML differ between runs. RoundTrip only
            // compares within one call, so this does not matter.
            RoundTrip(new OpenConnectionRequest { SessionId = "session-1", DataSourceId = Guid.NewGuid(), Token = "token" });
            RoundTrip(new HistorianValue { TagId = Guid.NewGuid(), Time = DateTime.UtcNow, OPCQuality = 192, Value = 21.5 });

            Console.WriteLine("== Historian.CBE: certificate-based encryption");
            // The using block disposes the store at its end, so every step that needs the
            // certificate stays inside it. The thumbprint is the key each later call uses to find
            // the certificate.
            using (var store = new StoreCertificate())
            {
                var thumbprint = store.Certificate.Thumbprint;
                var encrypted = CertificateBasedEncryption.EncryptV2(thumbprint, "historian password");
                Console.WriteLine($"certificate {thumbprint} in LocalMachine\\My; encrypted {encrypted.Length} chars, scheme {CertificateBasedEncryption.EncryptionSchemeVersion(encrypted)}");
                // Each recipient is printed as a pair: Item1 as the issuer and Item2 as the
                // serial.
                foreach (var recipient in CertificateBasedEncryption.GetRecipientIssuerAndSerial(encrypted))
                    Console.WriteLine($"recipient {recipient.Item1}, serial {recipient.Item2}");
                Console.WriteLine($"decrypted: {CertificateBasedEncryption.Decrypt(thumbprint, encrypted)}");
                // The text signed here and the text verified on the next line must be the same
                // string for verification to match.
                var signature = DigitalSignature.Sign(CertificateBasedEncryption.RetrieveCertificate(thumbprint), "batch record 42");
                // VerifySignature is called only for its effect. The message after it is printed
                // as soon as the call returns.
                DigitalSignature.VerifySignature("batch record 42", signature, thumbprint);
                Console.WriteLine($"signature of {signature.Length} chars verified for signer {thumbprint}");
            }

            Console.WriteLine("== Historian.DPAPI: data protection");
            // Takes the same plaintext as the certificate section, so the two schemes can be
            // compared by the length and scheme of their output.
            var protectedText = FingerprintedDataProtector.Protect("historian password");
            Console.WriteLine($"protected text of {protectedText.Length} chars, scheme handled: {FingerprintedDataProtector.EncryptionSchemeHandled(protectedText)}; " +
                $"unprotected: {FingerprintedDataProtector.Unprotect(protectedText)}");
        }

        /// <summary>
        /// Serializes the value with a DataContractSerializer for T and reads it back. It prints
        /// the root element and its direct child elements, which are the data members' wire names,
        /// and says whether writing the copy again gives identical XML text.
        /// </summary>
        private static void RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            var xml = Serialize(serializer, value);
            // Turns the UTF-8 string back into bytes, because ReadObject reads from a stream.
            var back = serializer.ReadObject(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)));
            // Elements() yields only direct children, so members nested inside a member are not
            // listed.
            var element = XElement.Parse(xml);
            // Compares the whole XML text, so any member that changes or is lost in the round trip
            // makes this false.
            Console.WriteLine($"{typeof(T).Name} -> <{element.Name.LocalName}> with <{string.Join("> <", element.Elements().Select(e => e.Name.LocalName))}>; " +
                $"read back the same: {Serialize(serializer, back) == xml}");
        }

        private static string Serialize(DataContractSerializer serializer, object value)
        {
            var stream = new MemoryStream();
            // WriteObject on a Stream writes UTF-8 text. Serialize decodes it the same way, and
            // ToArray copies all the bytes written, wherever the position is.
            serializer.WriteObject(stream, value);
            return System.Text.Encoding.UTF8.GetString(stream.ToArray());
        }
    }
}
