using System;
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
            var key = new RSACryptoServiceProvider(2048);
            var builder = new X509CertificateBuilder(3)
            {
                SerialNumber = Guid.NewGuid().ToByteArray(),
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

        public void Dispose()
        {
            X509StoreManager.LocalMachine.Personal.Remove(stored);
            var container = new CspParameters { KeyContainerName = CryptoConvert.ToHex(stored.Hash), Flags = CspProviderFlags.UseMachineKeyStore };
            new RSACryptoServiceProvider(container) { PersistKeyInCsp = false }.Clear();
        }
    }
}
