/*
 * Encrypts and decrypts strings and byte arrays with Windows DPAPI at local-machine scope, in two
 * formats selected by a version number. Version 1 uses one fixed entropy value, derived once from
 * WMI machine properties through PBKDF2. Version 2 draws 16 fresh random bytes for each call and
 * stores them interleaved with the ciphertext. The string methods add a UTF-8, Base64 and prefix
 * layer over the byte methods, and the prefix records the version for decryption. Each public
 * entry point except EncryptionSchemeHandled compares the calling assembly's public key token with
 * this assembly's token and throws SecurityException on a mismatch.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Historian.DPAPI
{
    /// <summary>
    /// Abstract with only static members, so it is never instantiated and is used only through the
    /// class name.
    /// </summary>
    public abstract class FingerprintedDataProtector
    {

        /// <summary>
        /// Computed once by the static initializer. A failure in any of the WMI queries behind it
        /// surfaces as a TypeInitializationException and leaves every member of the type unusable,
        /// including the version 2 paths that never read it.
        /// </summary>
        static readonly byte[] Entropy = GetEntropy();


        /// <summary>
        /// Shared by all calls to ProtectVersion2 as the source of the per-call entropy.
        /// </summary>
        static readonly RNGCryptoServiceProvider _rng = new RNGCryptoServiceProvider();
        static readonly UTF8Encoding _utf8 = new UTF8Encoding();
        
        /// <summary>
        /// Builds a password from the product and system identifiers and a salt from the two disk
        /// identifiers, then stretches them into a 16-byte key. If the hardware or WMI data
        /// changes, the key changes and version 1 data can no longer be decrypted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static byte[] GetEntropy()
        {
            return DeriveKey(string.Format(CultureInfo.InvariantCulture, "\x9e\x83\x8f\x90\x9b\x9e\x83\x82\x8f\xb726",
                                           GetProductId(), GetSystemGuid()),
                             string.Format(CultureInfo.InvariantCulture, "\x9e\x83\x8f\x90\x9b\x9e\x83\x82\x8f\xb726",
                                           GetDriveSerialNumber(), GetPhysicalMediaSerial()));
        }

        /// <summary>
        /// Uses Rfc2898DeriveBytes with its default iteration count and hash and takes the first 16
        /// output bytes. The same password and salt always give the same bytes, which is what makes
        /// the version 1 entropy stable across runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static byte[] DeriveKey(string password, string salt)
        {
            var saltBytes = new UTF8Encoding().GetBytes(salt);
            using (var rfc = new Rfc2898DeriveBytes(password, saltBytes))
                return rfc.GetBytes(16);
        }


        /// <summary>
        /// Returns true if the encrypted data scheme is handled, otherwise false.
        /// This is useful when migrating from not using DPAPI encrypted data in code to DPAPI encrypted data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EncryptionSchemeHandled(string encoded)
        {
            if (encoded != null)
            {
                // The length test uses the version 1 prefix for both versions. A null string, a
                // bare prefix, or anything no longer than that prefix returns false.
                if (encoded.Length > "\xa6\x89\x82\x82\x9e\x8f\x98\x84\x83\x9a\x98\xb726b\x82\x8c\x8c\x89\xac\x9e\x9b\x9c\x83\x98\xb726".Length)
                {
                    if (!encoded.StartsWith("\xa6\x89\x82\x82\x9e\x8f\x98\x84\x83\x9a\x98\xb726b\x82\x8c\x8c\x89\xac\x9e\x9b\x9c\x83\x98\xb726", StringComparison.Ordinal))
                    {
                        // Reached only when the version 1 prefix is absent, so the result depends
                        // on the version 2 prefix alone.
                        return encoded.StartsWith("\xa6\x89\x82\x82\x9e\x8f\x98\x84\x83\x9a\x98\xb726b\x82\x83\x83\x9a", StringComparison.Ordinal);
                    }
                    return true;
                }
            }
            return false;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Protect(string data)
        {
            // The string overload always writes version 2, so version 1 strings are only ever
            // read, never produced here. The caller check is made here, since the byte overload
            // sees this assembly as its caller.
            if (!Assembly.GetCallingAssembly().GetName().GetPublicKeyToken().SequenceEqual(typeof(FingerprintedDataProtector).Assembly.GetName().GetPublicKeyToken()))
            {
                throw new System.Security.SecurityException("Calling assembly does not have the same strong name public key as this assembly.");
            }
            // The string is encoded as UTF-8, encrypted as version 2, Base64-encoded and then
            // prefixed, and Unprotect(string) undoes these steps in reverse order.
            return EncodeVersion(Convert.ToBase64String(Protect(_utf8.GetBytes(data), 2)), 2);
        }
       

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Protect(byte[] data, ushort version)
        {
            byte[] returnArray = null;

            if (!Assembly.GetCallingAssembly().GetName().GetPublicKeyToken().SequenceEqual(typeof(FingerprintedDataProtector).Assembly.GetName().GetPublicKeyToken()))
            {
                throw new System.Security.SecurityException("Calling assembly does not have the same strong name public key as this assembly.");
            }
            // Any version other than 1 or 2 is rejected with SecurityException, so callers must
            // pass a version that Unprotect(byte[], ushort) also accepts.
            if (version == 1)
            {
                returnArray = ProtectedData.Protect(data, Entropy, DataProtectionScope.LocalMachine);
            }
            else if (version == 2)
            {
                returnArray = ProtectVersion2(data);
            }
            else
            {
                throw new System.Security.SecurityException("\xe4\xc8\xc2\xdb\xcf\xc2\xc9\x819\x81\x9d\x8c\x9e\x93\x8c\x97\x9a\x93\x81\x819\x81" + version.ToString() + "\xc0\xc2\xdf\x819\x81\x87\x98\x99\x93\x82\x9c\x8c\x981\x9b\x8c\x9f\x8c\x9e\x81");
            }
            return returnArray;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Unprotect(string encoded)
        {
            // The scheme check runs before the caller check, so a string without a known prefix is
            // returned unchanged to any caller, and a null input returns null.
            if (EncryptionSchemeHandled(encoded))
            {
                if (!Assembly.GetCallingAssembly().GetName().GetPublicKeyToken().SequenceEqual(typeof(FingerprintedDataProtector).Assembly.GetName().GetPublicKeyToken()))
                {
                    throw new System.Security.SecurityException("Calling assembly does not have the same strong name public key as this assembly.");
                }
                // GetVersion strips the prefix. FromBase64String then throws FormatException if
                // the remaining text is not valid Base64.
                var result = GetVersion(encoded);
                return _utf8.GetString(Unprotect(Convert.FromBase64String(result.Item1), result.Item2));
            }
            return encoded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] Unprotect(byte[] encoded, ushort version)
        {
            // Same caller check as in Protect. When Unprotect(string) calls this method, the calling
            // assembly is this one, so Unprotect(string) checks its own caller first.
            if (!Assembly.GetCallingAssembly().GetName().GetPublicKeyToken().SequenceEqual(typeof(FingerprintedDataProtector).Assembly.GetName().GetPublicKeyToken()))
            {
                throw new System.Security.SecurityException("Calling assembly does not have the same strong name public key as this assembly.");
            }
            // Must mirror the version handling in Protect(byte[], ushort), because the version
            // comes from the prefix and not from the bytes themselves.
            switch (version)
            {
                case 1:
                    return ProtectedData.Unprotect(encoded, Entropy, DataProtectionScope.LocalMachine);
                case 2:
                    return UnprotectVersion2(encoded);
            }
            throw new System.Security.SecurityException("\xe4\xc8\xc2\xdb\xcf\xc2\xc9\x819\x81\x9d\x8c\x9e\x93\x8c\x97\x9a\x93\x81\x819\x81" + version.ToString() + "\xc0\xc2\xdf\x819\x81\x87\x98\x99\x93\x82\x9c\x8c\x981\x9b\x8c\x9f\x8c\x9e\x81");
        }

        /// <summary>
        /// Any version other than 1 receives the version 2 prefix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string EncodeVersion(string encoded, ushort version)
        {
            string str;
            if (version != 1)
            {
                str = "\xa6\x89\x82\x82\x9e\x8f\x98\x84\x83\x9a\x98\xb726b\x82\x83\x83\x9a" + encoded;
            }
            else
            {
                str = "\xa6\x89\x82\x82\x9e\x8f\x98\x84\x83\x9a\x98\xb726b\x82\x8c\x8c\x89\xac\x9e\x9b\x9c\x83\x98\xb726" + encoded;
            }
            return str;
        }

        /// <summary>
        /// Reads several WMI properties and formats them into one identifier string. A property
        /// that cannot be read contributes an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetProductId()
        {
            var props = LoadWmiProperties("f\xb7269\x99\x9a\x94\x9c\x99\x98", "\xc5\xb5\xcc", "P\x851n/ L>(6\x822{v2\x918/I\x968/I", "\xc5\xbe\xcc\xca", "r\x937899221885&\x918", "\xc5\xc8\x959\x83\x9b\x984\x986\x84\x95\x8195\x96\x83\x854\x9d\x982");
            return string.Format(CultureInfo.InvariantCulture, "\x9f\x9d\xb726\xb726\x96\x831\x831\x831\xb726831\xb7269\x981\x831\x98\x83\x9a",
                               props["r\x937899221885&\x918"], props["\xc5\xbe\xcc\xca"], 
                               props["P\x851n/ L>(6\x822{v2\x918/I\x968/I"], props["\xc5\xb5\xcc"], props["\xc5\xc8\x959\x83\x9b\x984\x986\x84\x95\x8195\x96\x83\x854\x9d\x982"]);
        }

        /// <summary>
        /// Combines two WMI properties into one identifier. It is used only as part of the version
        /// 1 password.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetSystemGuid()
        {
            var props = LoadWmiProperties("f\xb7269\x85\x9b\x8392\x8c\x9b\x8c\x97\x932\x98\x81\x98\x982\x95\x9c\x971\x8c", "r\x937899221885&\x918", "n\xcb\x8f\x918\x921\x958\x8f\x959\x86\x8c");
            return string.Format(CultureInfo.InvariantCulture, "\x9f\x9d\xb726\xb726\x96\x831\x831\x831\xb726831\xb7269\x98", props["n\xcb\x8f\x918\x921\x958\x8f\x959\x86\x8c"], props["r\x937899221885&\x918"]);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Tuple<string, ushort> GetVersion(string encoded)
        {
            // The version 1 prefix is tested first. The result pairs the Base64 text after the
            // prefix with the version number taken from it.
            if (encoded.StartsWith("\xa6\x89\x82\x82\x9e\x8f\x98\x84\x83\x9a\x98\xb726b\x82\x8c\x8c\x89\xac\x9e\x9b\x9c\x83\x98\xb726", StringComparison.Ordinal))
            {
                return Tuple.Create(encoded.Substring("\xa6\x89\x82\x82\x9e\x8f\x98\x84\x83\x9a\x98\xb726b\x82\x8c\x8c\x89\xac\x9e\x9b\x9c\x83\x98\xb726".Length), (ushort)1);
            }
            if (encoded.StartsWith("\xa6\x89\x82\x82\x9e\x8f\x98\x84\x83\x9a\x98\xb726b\x82\x83\x83\x9a", StringComparison.Ordinal))
            {
                return Tuple.Create(encoded.Substring("\xa6\x89\x82\x82\x9e\x8f\x98\x84\x83\x9a\x98\xb726b\x82\x83\x83\x9a".Length), (ushort)2);
            }
            // Unprefixed input reaches here only when GetVersion is called directly.
            // Unprotect(string) filters such input out earlier through EncryptionSchemeHandled.
            throw new System.Security.SecurityException("=\x9828\x954\x8c\x8f\x9e\x831?\x8c\x99\x9c\x83\x98\x831<\x8b\x83\x9a\x982\x8c<\x8c\x96\x98\x9c");
        }

        /// <summary>
        /// Builds part of the version 1 salt from WMI properties of a disk class, formatted the
        /// same way as the product identifier.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetDriveSerialNumber()
        {
            var props = LoadWmiProperties("f\xb7269\x9f\x8c\x9c\x98\x9c\x94\x9c\x96\x86\x9b\x9834\x99\x94", "n\xcb\x95\x93\x82\x82\x8c\x95\x86\x83\x98\x8d\x9c\x86\x8c", "r\x937899221885&\x918", "\xc5\xbe\xcc\xca", "n\xcb\x9f\x98\x939\x83\x81\x99\x98\x91\xb7269");
            return string.Format(CultureInfo.InvariantCulture, "\x9f\x9d\xb726\xb726\x96\x831\x831\x831\xb726831\xb7269\x981\x831\x98\x83\x9a",
                                   props["r\x937899221885&\x918"], props["n\xcb\x95\x93\x82\x82\x8c\x95\x86\x83\x98\x8d\x9c\x86\x8c"],
                                   props["\xc5\xbe\xcc\xca"], props["n\xcb\x9f\x98\x939\x83\x81\x99\x98\x91\xb7269"]);
        }

        /// <summary>
        /// Reads SerialNumber and Tag from Win32_PhysicalMedia for the salt. When several disks
        /// exist, the values come from the last instance that returned them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetPhysicalMediaSerial()
        {
            var props = LoadWmiProperties("Win32_PhysicalMedia", "n\xcb\x95\x93\x82\x82\x8c\x95\x86\x83\x98\x8d\x9c\x86\x8c", "r\x937899221885&\x918", "SerialNumber", "Tag");
            return string.Format(CultureInfo.InvariantCulture, "\x9f\x9d\xb726\xb726\x96\x831\x831\x831\xb726831\xb7269\x981\x831\x98\x83\x9a",
                                   props["n\xcb\x95\x93\x82\x82\x8c\x95\x86\x83\x98\x8d\x9c\x86\x8c"], props["r\x937899221885&\x918"],
                                   props["SerialNumber"], props["Tag"]);
        }


        /// <summary>
        /// The random entropy is required again to decrypt, so it travels inside the output rather
        /// than being stored anywhere else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static byte[] ProtectVersion2(byte[] data)
        {
            // GetNonZeroBytes excludes zero, so each of the 16 bytes takes one of 255 values.
            var entropy = new byte[16];
            _rng.GetNonZeroBytes(entropy);
            var encryptedData = ProtectedData.Protect(data, entropy, DataProtectionScope.LocalMachine);
            var combinedData = new List<byte>();
            // Interleaves the entropy and the ciphertext as e0 c0 e1 c1 … e15 c15 c16 c17 …. For a
            // 68-byte ciphertext this gives 84 bytes.
            for (int index = 0; index < encryptedData.Length; ++index)
            {
                if (index < entropy.Length)
                {
                    combinedData.Add(entropy[index]);
                }
                combinedData.Add(encryptedData[index]);
            }
            return combinedData.ToArray();
        }

        /// <summary>
        /// Reverses ProtectVersion2 and then decrypts with the recovered entropy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static byte[] UnprotectVersion2(byte[] encryptedData)
        {
            var protectedData = new List<byte>();
            var entropy = new List<byte>();
            // Until 16 entropy bytes are collected, even positions are entropy and odd positions
            // are ciphertext, and after that every byte is ciphertext. For 84 input bytes,
            // positions 0, 2, … 30 give the entropy and the other 68 bytes give the ciphertext.
            for (int index = 0; index < encryptedData.Length; index += 2)
            {
                if (entropy.Count < 16)
                {
                    entropy.Add(encryptedData[index]);
                }
                else
                {
                    protectedData.Add(encryptedData[index]);
                }
                // Guards odd-length input, where the last even index has no following byte.
                if (index + 1 < encryptedData.Length)
                {
                    protectedData.Add(encryptedData[index + 1]);
                }
            }
            return ProtectedData.Unprotect(protectedData.ToArray(), entropy.ToArray(), DataProtectionScope.LocalMachine);
        }

        #region WMI

        /// <summary>
        /// Loads the specified WMI properties.
        /// </summary>
        /// <param name="wmiClassName">Name of the WMI class.</param>
        /// <param name="wmiProperties">The WMI properties.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Dictionary<string, string> LoadWmiProperties(string wmiClassName, params string[] wmiProperties)
        {
            // Each requested property starts as an empty string, so every requested key exists in
            // the result even when there are no instances or a read fails.
            var props = new Dictionary<string, string>(wmiProperties.Length);
            foreach (var prop in wmiProperties)
            {
                //Just in case we cannot query for something, set it to an empty string.
                props[prop] = string.Empty;
            }
            // Enumerates every instance of the class, and each instance overwrites the values of
            // the previous one.
            using (var cls = new ManagementClass(wmiClassName))
            using (var instances = cls.GetInstances())
            {
                foreach (var o in instances.Cast<ManagementObject>())
                {
                    foreach (var v in wmiProperties)
                    {
                        try
                        {
                            // A missing property or a null value throws here, and the exception is
                            // swallowed, which keeps the value from an earlier instance or the
                            // empty default.
                            props[v] = o[v].ToString();
                        }
                        catch (Exception) { }
                    }
                    o.Dispose();
                }
            }
            return props;
        }

        #endregion
    }
}
