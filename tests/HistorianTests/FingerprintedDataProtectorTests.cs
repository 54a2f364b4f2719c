/*
 * Tests the data protector, which turns strings and bytes into protected form and back. The string
 * overloads produce text tagged with a scheme version. The byte overloads take the version as an
 * argument, and they accept only versions 1 and 2. The private GetVersion is reached through
 * reflection to split tagged text into its Base64 payload and its version.
 */
using System;
using System.Reflection;
using System.Security;
using System.Text;
using Historian.DPAPI;
using Xunit;

namespace HistorianTests
{
    public class FingerprintedDataProtectorTests
    {
        [Fact]
        public void ProtectThenUnprotectString()
        {
            var protectedText = FingerprintedDataProtector.Protect("connection secret");

            Assert.NotEqual("connection secret", protectedText);
            Assert.True(FingerprintedDataProtector.EncryptionSchemeHandled(protectedText));
            // GetVersion is private and static, so it is invoked through reflection; it returns
            // the payload and the version as a tuple.
            var tagged = (Tuple<string, ushort>)typeof(FingerprintedDataProtector)
                .GetMethod("GetVersion", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { protectedText });
            Assert.Equal(2, tagged.Item2);
            // The payload, decoded from Base64 and unprotected as version 2, gives back the UTF-8
            // bytes of the original string.
            Assert.Equal("connection secret", Encoding.UTF8.GetString(FingerprintedDataProtector.Unprotect(Convert.FromBase64String(tagged.Item1), 2)));
            Assert.Equal("connection secret", FingerprintedDataProtector.Unprotect(protectedText));
            // A caller with another strong name (mscorlib, through Array.ConvertAll) is refused by the string overloads too.
            Assert.Throws<SecurityException>(() => Array.ConvertAll(new[] { "connection secret" }, FingerprintedDataProtector.Protect));
            Assert.Throws<SecurityException>(() => Array.ConvertAll(new[] { protectedText }, FingerprintedDataProtector.Unprotect));
        }

        [Fact]
        public void BytesRoundTripByVersion()
        {
            var data = Encoding.UTF8.GetBytes("plant data");

            var v1 = FingerprintedDataProtector.Protect(data, 1);
            var v2 = FingerprintedDataProtector.Protect(data, 2);

            Assert.Equal(data, FingerprintedDataProtector.Unprotect(v1, 1));
            Assert.Equal(data, FingerprintedDataProtector.Unprotect(v2, 2));
            // Version 3 is refused with a SecurityException, both when protecting and when
            // unprotecting.
            Assert.Throws<SecurityException>(() => FingerprintedDataProtector.Protect(data, 3));
            Assert.Throws<SecurityException>(() => FingerprintedDataProtector.Unprotect(v2, 3));
        }

        [Fact]
        public void TextWithoutKnownTagComesBackUnchanged()
        {
            // Untagged text passes through Unprotect unchanged and null stays null; neither null
            // nor empty text counts as a handled scheme.
            Assert.Equal("plain", FingerprintedDataProtector.Unprotect("plain"));
            Assert.Null(FingerprintedDataProtector.Unprotect(null));
            Assert.False(FingerprintedDataProtector.EncryptionSchemeHandled(null));
            Assert.False(FingerprintedDataProtector.EncryptionSchemeHandled(string.Empty));
        }
    }
}
