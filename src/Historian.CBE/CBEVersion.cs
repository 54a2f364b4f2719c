namespace Historian.CBE
{
    /// <summary>
    /// Scheme version of a value encrypted by <see cref="CertificateBasedEncryption"/>, read from its prefix.
    /// </summary>
    public enum CBEVersion
    {
        Unknown,
        Version1,
        Version2
    }
}
