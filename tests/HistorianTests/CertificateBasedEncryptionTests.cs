/*
 * Exercises the certificate-based encryption and signing helpers against one certificate that the
 * StoreCertificate fixture supplies to every test in the class. The encryption tests round-trip
 * text through the version 1 and version 2 schemes and read the scheme back from the text's
 * prefix. They also decode the Base64 after the prefix as a CMS envelope to check its
 * content-encryption algorithm. The signature tests sign with the certificate and verify with and
 * without a named signer. The chain check needs the certificate in the local machine Root store,
 * so that test adds it before the one call and removes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using Historian.CBE;
using HistorianExample;
using Xunit;

namespace HistorianTests
{
    /// <summary>
    /// IClassFixture makes xUnit build one StoreCertificate for the whole class and pass it to the
    /// constructor, so all tests share the same certificate.
    /// </summary>
    public class CertificateBasedEncryptionTests : IClassFixture<StoreCertificate>
    {
        private readonly X509Certificate2 certificate;
        private readonly string thumbprint;

        public CertificateBasedEncryptionTests(StoreCertificate store)
        {
            certificate = store.Certificate;
            // The thumbprint is read once here; the tests pass it as the key by which the helpers
            // look the certificate up.
            thumbprint = certificate.Thumbprint;
        }

        [Fact]
        public void EncryptForStoreCertificateThenDecrypt()
        {
            var v1 = CertificateBasedEncryption.Encrypt(thumbprint, "v1 text");
            // The same thumbprint listed twice gives two recipients, which is why index 1 is a
            // valid recipient further down.
            var v2 = CertificateBasedEncryption.EncryptMultiV2(new List<string> { thumbprint, thumbprint }, "v2 text");

            Assert.Equal(CBEVersion.Version1, CertificateBasedEncryption.EncryptionSchemeVersion(v1));
            Assert.Equal(CBEVersion.Version2, CertificateBasedEncryption.EncryptionSchemeVersion(v2));
            // Each recipient comes back as a tuple of issuer and serial number, compared below
            // with the certificate's own values.
            var recipient = CertificateBasedEncryption.GetRecipientIssuerAndSerial(v2)[1];
            Assert.Equal(certificate.Issuer, recipient.Item1);
            Assert.Equal(certificate.SerialNumber, recipient.Item2);
            Assert.Equal("v1 text", CertificateBasedEncryption.Decrypt(thumbprint, v1));
            // The first thumbprint in the list matches no certificate, yet decryption still
            // succeeds with the second, so one unmatched entry doesn't end the search.
            Assert.Equal("v2 text", CertificateBasedEncryption.DecryptMulti(new List<string> { "00", thumbprint }, v2));
            foreach (var encrypted in new[] { v1, v2 })
            {
                var envelope = new EnvelopedCms();
                // Both texts are cut after the length of "SCHEME1_PREFIX", so this Substring
                // leaves valid Base64 only while both scheme prefixes have that length.
                envelope.Decode(Convert.FromBase64String(encrypted.Substring("SCHEME1_PREFIX".Length)));
                Assert.Equal("2.16.840.1.101.3.4.1.42", envelope.ContentEncryptionAlgorithm.Oid.Value);
            }

            // Text encrypted earlier with triple DES still decrypts: the algorithm travels in the envelope.
            var tripleDes = new EnvelopedCms(new ContentInfo(System.Text.Encoding.UTF8.GetBytes("old text")), new AlgorithmIdentifier(new Oid("1.2.840.113549.3.7")));
            // The envelope is built with the library directly rather than through Encrypt, and is
            // given the version 1 prefix by hand so Decrypt treats it as scheme 1 text.
            tripleDes.Encrypt(new CmsRecipient(certificate));
            Assert.Equal("old text", CertificateBasedEncryption.Decrypt(thumbprint, "SCHEME1_PREFIX" + Convert.ToBase64String(tripleDes.Encode())));
        }

        [Fact]
        public void SchemeIsReadFromThePrefixOnly()
        {
            // Null and a bare prefix with nothing after it both give Unknown, so a version is
            // reported only when content follows the prefix.
            Assert.Equal(CBEVersion.Unknown, CertificateBasedEncryption.EncryptionSchemeVersion(null));
            Assert.Equal(CBEVersion.Unknown, CertificateBasedEncryption.EncryptionSchemeVersion("SCHEME1_PREFIX"));
            Assert.False(CertificateBasedEncryption.EncryptionSchemeHandled("plain text"));
            // "x" is not valid Base64, yet the text counts as handled, so this check looks at the
            // prefix alone.
            Assert.True(CertificateBasedEncryption.EncryptionSchemeHandled("SCHEME2_PREFIXx"));
            // Invalid Base64 after the prefix doesn't throw; the result is a single tuple whose
            // first item is the exception type's name.
            var failure = Assert.Single(CertificateBasedEncryption.GetRecipientIssuerAndSerial("SCHEME1_PREFIX!!"));
            Assert.Equal(typeof(FormatException).ToString(), failure.Item1);
        }

        [Fact]
        public void DecryptMultiBranches()
        {
            var encrypted = CertificateBasedEncryption.EncryptV1(thumbprint, "secret");

            // Text without a scheme prefix comes back as it is, and no certificate is needed for
            // it.
            Assert.Equal("plain", CertificateBasedEncryption.DecryptMulti(new List<string> { thumbprint }, "plain"));
            Assert.Throws<SecurityException>(() => CertificateBasedEncryption.DecryptMulti(new List<string> { "0123" }, encrypted));
        }

        [Fact]
        public void RetrieveCertificateFoundAndMissing()
        {
            Assert.Equal(thumbprint, CertificateBasedEncryption.RetrieveCertificate(thumbprint)[0].Thumbprint);
            // With false as the second argument, a missing thumbprint yields an empty result
            // instead of the SecurityException that the default call throws.
            Assert.Empty(CertificateBasedEncryption.RetrieveCertificate("0123", false));
            Assert.Throws<SecurityException>(() => CertificateBasedEncryption.RetrieveCertificate("0123"));
            // RetrieveCertificates returns a non-generic collection, hence OfType before searching
            // it.
            Assert.Contains(CertificateBasedEncryption.RetrieveCertificates().OfType<X509Certificate2>(), c => c.Thumbprint == thumbprint);
            Assert.Contains(CertificateBasedEncryption.RetrievePrivateCertificates(), c => c.Thumbprint == thumbprint);
        }

        [Fact]
        public void SignThenVerifyTheSigner()
        {
            var byThumbprint = DigitalSignature.Sign(thumbprint, "data");
            var byCollection = DigitalSignature.Sign(new X509Certificate2Collection(CertificateBasedEncryption.RetrieveCertificate(thumbprint)), "data");

            // The lowercase thumbprint still verifies, so the signer comparison ignores case.
            DigitalSignature.VerifySignature("data", byThumbprint, thumbprint.ToLowerInvariant());
            DigitalSignature.VerifySignature("data", byCollection, thumbprint);
            Assert.Throws<SecurityException>(() => DigitalSignature.VerifySignature("data", byCollection, "0123"));
            // Changed data fails with some CryptographicException subtype, which is why ThrowsAny
            // is used.
            Assert.ThrowsAny<CryptographicException>(() => DigitalSignature.VerifySignature("other data", byCollection, thumbprint));
            Assert.Throws<ArgumentNullException>(() => DigitalSignature.Sign(new X509Certificate2Collection(), "data"));
        }

        [Fact]
        public void VerifyWithoutSignerChecksTheChain()
        {
            var signature = DigitalSignature.Sign(thumbprint, "data");

            // Without a named signer the certificate chain is checked, and it fails until the
            // certificate itself is in the Root store.
            Assert.ThrowsAny<CryptographicException>(() => DigitalSignature.VerifySignature("data", signature));
            // Writing to the LocalMachine Root store needs the right to change it; the finally
            // block removes the certificate again even if verification throws.
            var root = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            root.Open(OpenFlags.ReadWrite);
            root.Add(certificate);
            try
            {
                DigitalSignature.VerifySignature("data", signature);
            }
            finally
            {
                root.Remove(certificate);
                root.Close();
            }
        }
    }
}
