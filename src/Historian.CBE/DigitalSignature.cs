/*
 * Creates and checks detached CMS signatures over a SHA-512 digest of text encoded as UTF-16. Sign
 * finds a certificate through CertificateBasedEncryption.RetrieveCertificate, signs the digest
 * with the first certificate in the collection, and returns Base-64. VerifySignature rebuilds the
 * same digest from the text and checks the decoded signature against it. It either validates the
 * signer's chain or, when a thumbprint is given, requires a signer with that thumbprint. Both
 * sides must hash identical bytes, so the encoding and the hash choice must stay in step.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Historian.CBE
{
    /// <summary>
    /// Defines a class that performs digital signatures
    /// </summary>
    public abstract class DigitalSignature
    {
        /// <summary>
        /// Digitally signs data using specified certificate as a cryptographically-protected X509 signature
        /// </summary>
        /// <param name="thumbprint">Thumbprint of certificate to find in local machine certificate store</param>
        /// <param name="data">Data to be signed</param>
        /// <returns>Base-64 encoded X509 signature</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Sign(string thumbprint, string data)
        {
            // The default throwIfNotFound is used, so a thumbprint missing from both the machine
            // and current-user stores throws SecurityException.
            return Sign(CertificateBasedEncryption.RetrieveCertificate(thumbprint), data);
        }

        /// <summary>
        /// Digitally signs data using specified certificate collection as a cryptographically-protected X509 signature
        /// </summary>
        /// <param name="certCollection">Collection of certificates where first certificate is applied to X509 signature</param>
        /// <param name="data">Data to be signed</param>
        /// <returns>Base-64 encoded X509 signature</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Sign(X509Certificate2Collection certCollection, string data)
        {
            if (certCollection is null)
                throw new ArgumentNullException(nameof(certCollection));

            // An empty collection is rejected too, because element 0 is the signer.
            if (certCollection.Count == 0)
                throw new ArgumentNullException(nameof(certCollection));

            SHA512CryptoServiceProvider sha512 = new SHA512CryptoServiceProvider();

            try
            {
                // Digest data using SHA-512 digest algorithm
                byte[] digest = sha512.ComputeHash(Encoding.Unicode.GetBytes(data));

                // Create new ASN.1 signing object
                ContentInfo signatureContentInfo = new ContentInfo(digest);
                // With detached set, the digest is not embedded in the output, so a verifier must
                // rebuild the same digest from the original text.
                SignedCms signedCms = new SignedCms(signatureContentInfo, detached: true);
                // Only the signer's own certificate is included, which gives VerifySignature the
                // signer certificate it compares by thumbprint.
                CmsSigner signer = new CmsSigner(certCollection[0])
                {
                    IncludeOption = X509IncludeOption.EndCertOnly
                };

                // Using supplied certificate, fully sign SHA-512 digest
                signedCms.ComputeSignature(signer);

                // Return Base-64 encoded ASN.1 signature
                return Convert.ToBase64String(signedCms.Encode());
            }
            finally
            {
                sha512?.Dispose();
            }
        }

        /// <summary>
        /// Verifies the signature across the provided data using the signed signature provided
        /// </summary>
        /// <param name="data">Data to be verified</param>
        /// <param name="signature">Signature to match against the <paramref name="data"/></param>
        /// <param name="signingCertThumbprint">Optional signing certificate thumbprint to validate, if specified</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void VerifySignature(string data, string signature, string signingCertThumbprint = "")
        {
            SHA512CryptoServiceProvider sha512 = new SHA512CryptoServiceProvider();

            try
            {
                // Digest data using SHA-512 digest algorithm
                byte[] digest = sha512.ComputeHash(new UnicodeEncoding().GetBytes(data));

                // Create new ASN.1 signing object
                ContentInfo signatureContentInfo = new ContentInfo(digest);
                // Must match Sign: detached content holding the SHA-512 digest of the UTF-16
                // bytes. Any change to the text, encoding or hash makes CheckSignature throw.
                SignedCms signedCms = new SignedCms(signatureContentInfo, detached: true);

                // Decode provided signature
                signedCms.Decode(Convert.FromBase64String(signature));

                // Success means the method returns normally, and every failure is reported by
                // throwing.
                if (string.IsNullOrEmpty(signingCertThumbprint))
                {
                    // Verify signature of data and the signer certificate chain
                    signedCms.CheckSignature(verifySignatureOnly: false);
                }
                else
                {
                    // Verify signature of data only - skipping certificate chain validation
                    signedCms.CheckSignature(verifySignatureOnly: true);

                    // Validate expected certificate thumbprint
                    foreach (SignerInfo info in signedCms.SignerInfos)
                    {
                        // Signers are checked in order, and one without an embedded certificate
                        // ends verification even if a later signer would match.
                        if (info.Certificate is null)
                            throw new SecurityException("Could not validate signature, no certificate information provided");

                        // Case is ignored, so upper-case and lower-case hex thumbprints both
                        // match.
                        if (string.Equals(info.Certificate.Thumbprint, signingCertThumbprint, StringComparison.OrdinalIgnoreCase))
                            return;
                    }

                    // Reached when no signer's certificate carries the expected thumbprint.
                    throw new SecurityException("Could not validate signature, signing certificate thumbprint did not match: " + signingCertThumbprint);
                }
            }
            finally
            {
                sha512?.Dispose();
            }
        }
    }
}
