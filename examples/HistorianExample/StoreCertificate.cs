using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Mono.Security.Cryptography;
using Mono.Security.X509;

namespace HistorianExample
{
    /// <summary>
    /// A self-signed certificate made for the run and put, with its private key, in Mono's machine
    /// store (LocalMachine\My); Dispose takes both out again.
    /// </summary>
    public sealed class StoreCertificate : IDisposable
    {
        private readonly Mono.Security.X509.X509Certificate stored;

        public StoreCertificate()
        {
            // Mono's System store leaves out the private key of a key whose private parameters start
            // with a zero byte, so such a key is set aside for another.
            RSACryptoServiceProvider key;
            do
            {
                key = new RSACryptoServiceProvider(2048);
            }
            while (KeyStartsWithZero(key.ExportParameters(true)));
            // The serial is written as given: a first byte of 0x01 keeps it positive and in its
            // shortest form, which the CMS writer requires.
            var serial = Guid.NewGuid().ToByteArray();
            serial[0] = 0x01;
            var builder = new X509CertificateBuilder(3)
            {
                SerialNumber = serial,
                IssuerName = "CN=Historian CBE test",
                SubjectName = "CN=Historian CBE test",
                NotBefore = DateTime.UtcNow.AddDays(-1),
                NotAfter = DateTime.UtcNow.AddDays(1),
                SubjectPublicKey = key,
                Hash = "SHA256",
            };
            stored = new Mono.Security.X509.X509Certificate(builder.Sign(key)) { RSA = key };
            X509StoreManager.LocalMachine.Personal.Import(stored);
            Certificate = new X509Certificate2(stored.RawData);
        }

        public X509Certificate2 Certificate { get; }

        private static bool KeyStartsWithZero(RSAParameters key)
        {
            return new[] { key.D, key.P, key.Q, key.DP, key.DQ, key.InverseQ }.Any(part => part[0] == 0);
        }

        public void Dispose()
        {
            X509StoreManager.LocalMachine.Personal.Remove(stored);
            var container = new CspParameters { KeyContainerName = CryptoConvert.ToHex(stored.Hash), Flags = CspProviderFlags.UseMachineKeyStore };
            new RSACryptoServiceProvider(container) { PersistKeyInCsp = false }.Clear();
        }
    }
}
