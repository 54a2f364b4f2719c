/*
 * Wraps text in CMS enveloped data that is encrypted to one or more certificates, which are found
 * by thumbprint in the local machine or current-user personal store, and it also reverses this.
 * Encryption encodes the text (UTF-8 for version 1, UTF-16 for version 2), envelopes the bytes,
 * Base-64 encodes the result and prepends that scheme's prefix. Decryption reads the prefix
 * through EncryptionSchemeVersion to pick the matching text decoding, strips it with
 * StripEncryptionVersion, then decodes and opens the envelope. The only shared state is the two
 * prefix strings, and every member is static, so calls need no setup or particular order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Historian.CBE
{
    /// <summary>
    /// Defines a class that performs certificate based encryption (CBE) / decryption
    /// </summary>
    public abstract class CertificateBasedEncryption
    {
        /// <summary>
        /// Get recipient info as array of issuer and serial number tuples for any encrypted data serialized by this system
        /// </summary>
        /// <param name="encryptedData">Encrypted binary data to parse for certificate recipient information, if any</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Tuple<string, string>> GetRecipientIssuerAndSerial(string encryptedData)
        {
            // Any failure is returned as a single tuple of exception type name and message instead
            // of being thrown. This covers bad Base-64, malformed CMS, and a recipient identified
            // by something other than issuer and serial.
            try
            {
                // Prefixed values are stripped first, and an unprefixed value is taken as raw
                // Base-64 CMS, so unprefixed envelopes can be inspected too.
                byte[] encryptedBytes = Convert.FromBase64String(EncryptionSchemeVersion(encryptedData) == CBEVersion.Unknown ? encryptedData : StripEncryptionVersion(encryptedData));
                EnvelopedCms envelopedCms = new EnvelopedCms();
                // Decode only parses the envelope, so no private key is needed to list its
                // recipients.
                envelopedCms.Decode(encryptedBytes);

                List<Tuple<string, string>> recipients = new List<Tuple<string, string>>();

                foreach (var recipient in envelopedCms.RecipientInfos)
                {
                    // Each recipient is taken to be identified by issuer name and serial number.
                    // An identifier of another kind makes this cast throw, and the catch below
                    // reports it.
                    var issuerSerial = (System.Security.Cryptography.Xml.X509IssuerSerial)recipient.RecipientIdentifier.Value;
                    recipients.Add(Tuple.Create(issuerSerial.IssuerName, issuerSerial.SerialNumber));
                }

                return recipients;
            }
            catch (Exception ex)
            {
                return new List<Tuple<string, string>>
                {
                    Tuple.Create(ex.GetType().ToString(), ex.Message)
                };
            }
        }

        /// <summary>
        /// Returns <c>true</c> if the encrypted value was encoded with a recognized encryption scheme
        /// </summary>
        /// <param name="encoded">Base-64 encoded encrypted data to test for a recognized encryption scheme</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EncryptionSchemeHandled(string encoded)
        {
            // Only the prefix is examined. The rest of the string is not checked as Base-64 or CMS
            // here.
            return EncryptionSchemeVersion(encoded) != CBEVersion.Unknown;
        }

        /// <summary>
        /// Returns the <see cref="CBEVersion"/> of the encrypted value
        /// </summary>
        /// <param name="encoded">Base-64 encoded encrypted data to test to determine the encryption version</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CBEVersion EncryptionSchemeVersion(string encoded)
        {
            // Null counts as unrecognized rather than throwing, which lets DecryptMulti hand a
            // null back unchanged.
            if (encoded is null)
                return CBEVersion.Unknown;

            // The length must strictly exceed the prefix, so a string holding only the prefix and
            // no payload is not recognized. For example, "SCHEME1_PREFIX" alone is 14 characters,
            // which is not more than 14, so it falls through to the version 2 test and ends as
            // Unknown.
            if (encoded.Length > s_scheme1Prefix.Length)
            {
                // Version 1 is tested first, with ordinal, case-sensitive matching, so the prefix
                // must match exactly.
                if (encoded.StartsWith(s_scheme1Prefix, StringComparison.Ordinal))
                    return CBEVersion.Version1;
            }

            // The version 2 prefix follows the same strict length rule as version 1.
            if (encoded.Length <= s_scheme2Prefix.Length)
                return CBEVersion.Unknown;

            return encoded.StartsWith(s_scheme2Prefix, StringComparison.Ordinal) ? CBEVersion.Version2 : CBEVersion.Unknown;
        }

        /// <summary>
        /// Decrypt a block using a private key certificate based encryption algorithm
        /// </summary>
        /// <param name="thumbprint">Thumbprint of certificate to find in local machine certificate store for decryption</param>
        /// <param name="encryptedData">Encrypted data block to decrypt</param>
        /// <returns>Cleartext value of the encrypted data</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Decrypt(string thumbprint, string encryptedData)
        {
            // A null, empty or whitespace thumbprint leaves the list empty, and DecryptMulti then
            // leaves key lookup to EnvelopedCms itself.
            List<string> thumbprints = new List<string>();

            if (!string.IsNullOrWhiteSpace(thumbprint))
                thumbprints.Add(thumbprint);

            return DecryptMulti(thumbprints, encryptedData);
        }

        /// <summary>
        /// Decrypt a block using a private key certificate based encryption algorithm
        /// </summary>
        /// <param name="thumbprints">Thumbprints of certificate to find in local machine certificate store for decryption</param>
        /// <param name="encryptedData">Encrypted data block to decrypt</param>
        /// <returns>Cleartext value of the encrypted data</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DecryptMulti(List<string> thumbprints, string encryptedData)
        {
            CBEVersion version = EncryptionSchemeVersion(encryptedData);

            // Values without a recognized prefix are returned unchanged, so cleartext or null
            // passes through Decrypt without error.
            if (version == CBEVersion.Unknown)
                return encryptedData;

            // StripEncryptionVersion cannot throw here because the version is already known.
            // Base-64 or CMS decoding errors still reach the caller.
            byte[] encryptedBytes = Convert.FromBase64String(StripEncryptionVersion(encryptedData));
            EnvelopedCms envelopedCms = new EnvelopedCms();
            envelopedCms.Decode(encryptedBytes);

            // With no thumbprints, EnvelopedCms is left to find a matching key on its own.
            if (thumbprints == null || thumbprints.Count == 0)
            {
                envelopedCms.Decrypt();
            }
            else
            {
                bool decrypted = false;

                // Thumbprints are tried in order, and only the first one found in either store is
                // used. If that certificate cannot open the envelope, Decrypt throws and the
                // remaining thumbprints are not tried.
                foreach (string thumbprint in thumbprints)
                {
                    // throwIfNotFound is false, so a missing certificate yields an empty
                    // collection and the loop moves on to the next thumbprint.
                    X509Certificate2Collection certCollection = RetrieveCertificate(thumbprint, false);

                    if (certCollection.Count > 0)
                    {
                        envelopedCms.Decrypt(certCollection);
                        decrypted = true;
                        break;
                    }
                }

                // This is reached only when none of the thumbprints matched a stored certificate.
                if (!decrypted)
                    throw new SecurityException("Data decryption key not found in the local machine certificate store.");
            }

            // The decoding must mirror the encoding used at encryption: UTF-8 for version 1 and
            // UTF-16 little-endian for version 2. Swapping them would garble the text.
            return version == CBEVersion.Version1 ? new UTF8Encoding().GetString(envelopedCms.ContentInfo.Content) : new UnicodeEncoding().GetString(envelopedCms.ContentInfo.Content);
        }

        /// <summary>
        /// Encrypt a block using version 1 of the certificate based encryption algorithm
        /// </summary>
        /// <param name="thumbprint">Thumbprint of certificate to find in local machine certificate store for encryption</param>
        /// <param name="data">Cleartext data to encrypt</param>
        /// <returns>Encrypted data block</returns>
        /// <remarks>
        /// <para>Maintains backwards compatibility for decryption, but version 2 is preferred for newly encrypted data.</para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncryptV1(string thumbprint, string data)
        {
            // Delegates to the multi-recipient path with a one-element list.
            return EncryptMultiV1(new List<string> { thumbprint }, data);
        }

        /// <summary>
        /// Encrypt a block using version 1 of the certificate based encryption algorithm
        /// </summary>
        /// <param name="thumbprints">Thumbprints of certificate to find in local machine certificate store for encryption</param>
        /// <param name="data">Cleartext data to encrypt</param>
        /// <returns>Encrypted data block</returns>
        /// <remarks>
        /// <para>Maintains backwards compatibility for decryption, but version 2 is preferred for newly encrypted data.</para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncryptMultiV1(List<string> thumbprints, string data)
        {
            // Version 1 stores the text as UTF-8, and DecryptMulti relies on this when it sees the
            // version 1 prefix.
            ContentInfo content = new ContentInfo(Encoding.UTF8.GetBytes(data));
            // The content encryption algorithm is set by this OID and is the same in both
            // versions. Only the text encoding and the prefix differ.
            AlgorithmIdentifier encryptionAlgorithm = new AlgorithmIdentifier(new System.Security.Cryptography.Oid("2.16.840.1.101.3.4.1.42"));
            EnvelopedCms envelopedCms = new EnvelopedCms(content, encryptionAlgorithm);
            CmsRecipientCollection recipients = new CmsRecipientCollection();

            // Every thumbprint becomes a recipient, so any one of the matching private keys can
            // later open the envelope.
            foreach (string certThumbprint in thumbprints)
            {
                // throwIfNotFound is true, so a missing certificate throws SecurityException
                // before the indexing, which guarantees element 0 exists.
                X509Certificate2Collection certCollection = RetrieveCertificate(certThumbprint, true);
                recipients.Add(new CmsRecipient(certCollection[0]));
            }

            envelopedCms.Encrypt(recipients);

            // Add explicit start for serialized data to avoid false matches when trying to compare a serialized value to a value found in the serialized data
            return StartScheme1(Convert.ToBase64String(envelopedCms.Encode()));
        }

        /// <summary>
        /// Encrypt a block using the most secure version of the certificate based encryption algorithm
        /// </summary>
        /// <param name="thumbprint">Thumbprint of certificate to find in local machine certificate store for encryption</param>
        /// <param name="data">Cleartext data to encrypt</param>
        /// <returns>Encrypted data block</returns>
        /// <remarks>
        /// <para>Version 2 makes use of UTF16/Unicode encoding and a prefix marker</para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncryptV2(string thumbprint, string data)
        {
            return EncryptMultiV2(new List<string> { thumbprint }, data);
        }

        /// <summary>
        /// Encrypt a block using the most secure version of the certificate based encryption algorithm
        /// </summary>
        /// <param name="thumbprints">Thumbprints of certificate to find in local machine certificate store for encryption</param>
        /// <param name="data">Cleartext data to encrypt</param>
        /// <returns>Encrypted data block</returns>
        /// <remarks>
        /// <para>Version 2 makes use of UTF16/Unicode encoding and a prefix marker</para>
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncryptMultiV2(List<string> thumbprints, string data)
        {
            // Version 2 stores the text as UTF-16, so ASCII text takes twice the bytes: "abc"
            // becomes 6 bytes instead of 3. DecryptMulti decodes it the same way when it sees the
            // version 2 prefix.
            ContentInfo content = new ContentInfo(Encoding.Unicode.GetBytes(data));
            AlgorithmIdentifier encryptionAlgorithm = new AlgorithmIdentifier(new System.Security.Cryptography.Oid("2.16.840.1.101.3.4.1.42"));
            EnvelopedCms envelopedCms = new EnvelopedCms(content, encryptionAlgorithm);
            CmsRecipientCollection recipients = new CmsRecipientCollection();

            foreach (string certThumbprint in thumbprints)
            {
                // As in version 1, a thumbprint missing from both stores throws before
                // certCollection[0] is read.
                X509Certificate2Collection certCollection = RetrieveCertificate(certThumbprint, true);
                recipients.Add(new CmsRecipient(certCollection[0]));
            }

            envelopedCms.Encrypt(recipients);

            // This prefix is what later makes DecryptMulti choose UTF-16 decoding.
            return StartScheme2(Convert.ToBase64String(envelopedCms.Encode()));
        }

        /// <summary>
        /// Encrypt a block using the best version of the certificate based encryption algorithm
        /// </summary>
        /// <param name="thumbprint">Thumbprint of certificate to find in local machine certificate store for encryption</param>
        /// <param name="data">Cleartext data to encrypt</param>
        /// <returns>Encrypted data block</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Encrypt(string thumbprint, string data)
        {
            // Produces version 1 output, meaning UTF-8 content with the version 1 prefix.
            return EncryptV1(thumbprint, data);
        }

        /// <summary>
        /// Encrypt a block using the best version of the certificate based encryption algorithm
        /// </summary>
        /// <param name="thumbprints">Thumbprints of certificate to find in local machine certificate store for encryption</param>
        /// <param name="data">Cleartext data to encrypt</param>
        /// <returns>Encrypted data block</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncryptMulti(List<string> thumbprints, string data)
        {
            // The multi-recipient default also produces version 1 output.
            return EncryptMultiV1(thumbprints, data);
        }

        /// <summary>
        /// Retrieves certificate based on thumbprint
        /// </summary>
        /// <param name="certThumbprint">Thumbprint of certificate to retrieve</param>
        /// <param name="throwIfNotFound">Throw an exception if thumbprint is not found</param>
        /// <returns>Collection of certificates matching <paramref name="certThumbprint"/></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static X509Certificate2Collection RetrieveCertificate(string certThumbprint, bool throwIfNotFound = true)
        {
            X509Certificate2Collection certCollection;
            X509Store store;

            // Look for certificate at the machine level
            store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            // The machine store is opened before the try block, so a failure to open it leaves
            // nothing to close.
            store.Open(OpenFlags.ReadOnly);

            try
            {
                // validOnly is false, so certificates are matched by thumbprint alone, whatever
                // their validity.
                certCollection = store.Certificates.Find(X509FindType.FindByThumbprint, certThumbprint, false);

                // If it was not found, look for it at the user level
                if (certCollection.Count == 0)
                {
                    // The machine store is closed before the variable is replaced, because the
                    // finally block closes only whichever store the variable holds last.
                    store.Close();
                    store = new X509Store(StoreName.My, StoreLocation.CurrentUser);

                    store.Open(OpenFlags.ReadOnly);
                    certCollection = store.Certificates.Find(X509FindType.FindByThumbprint, certThumbprint, false);
                }

                // Throw exception if certificate was not found at either level
                if (certCollection.Count == 0 && throwIfNotFound)
                    throw new SecurityException("Could not find certificate with thumbprint: " + certThumbprint);
            }
            finally
            {
                // Closes the current-user store if the fallback ran, and otherwise the machine
                // store.
                store.Close();
            }

            // With throwIfNotFound false the collection may be empty, and callers check Count
            // themselves.
            return certCollection;
        }

        /// <summary>
        /// Retrieves all certificates contained in the local machine certificate store
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static X509Certificate2Collection RetrieveCertificates()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);

            // Only the local machine store is read here, unlike RetrieveCertificate, which falls
            // back to the current-user store.
            X509Certificate2Collection certificates = new X509Certificate2Collection(store.Certificates);
            store.Close();

            return certificates;
        }

        /// <summary>
        /// Retrieves all private key certificates contained in the local machine certificate store
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<X509Certificate2> RetrievePrivateCertificates()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection certificates = new X509Certificate2Collection(store.Certificates);
            store.Close();

            // Where is deferred, so the HasPrivateKey filter runs each time the result is
            // enumerated, after the store has already been closed.
            return certificates.OfType<X509Certificate2>().Where(cert => cert.HasPrivateKey);
        }

        /// <summary>
        /// Version markers placed before the Base-64 payload. EncryptionSchemeVersion and
        /// StripEncryptionVersion both match them ordinally and require characters after them.
        /// </summary>
        private static readonly string s_scheme1Prefix = "SCHEME1_PREFIX";
        private static readonly string s_scheme2Prefix = "SCHEME2_PREFIX";

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string StartScheme1(string encoded)
        {
            // Plain concatenation with no separator, so the Base-64 payload begins right after the
            // prefix.
            return s_scheme1Prefix + encoded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string StartScheme2(string encoded)
        {
            return s_scheme2Prefix + encoded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string StripEncryptionVersion(string encoded)
        {
            // Mirrors EncryptionSchemeVersion: version 1 is checked before version 2, with the
            // same strict length rule.
            if (encoded.Length > s_scheme1Prefix.Length && encoded.StartsWith(s_scheme1Prefix, StringComparison.Ordinal))
                return encoded.Substring(s_scheme1Prefix.Length);

            if (encoded.Length > s_scheme2Prefix.Length && encoded.StartsWith(s_scheme2Prefix, StringComparison.Ordinal))
                return encoded.Substring(s_scheme2Prefix.Length);

            // DecryptMulti and GetRecipientIssuerAndSerial call this only after
            // EncryptionSchemeVersion has recognized the value, so they never reach this throw.
            throw new SecurityException("Supplied encrypted value was not encoded with a recognized encryption scheme");
        }
    }
}
