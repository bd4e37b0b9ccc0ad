/*
 * Offers static helpers for hex-free string digests (MD5, SHA-1, SHA-256, SHA-384, SHA-512) and
 * for Rijndael encryption and decryption keyed by a password. Each algorithm has three overloads:
 * text with an explicit encoding, text alone, and a stream. Every method throws
 * NotImplementedException as soon as it is called, so no argument is inspected and no digest or
 * cipher text is ever returned.
 */
using System;
using System.Text;
using System.IO;

namespace Rage
{
    /// <summary>
    /// Provides method to generate cryptographic hashes.
    /// </summary>
    public static class CryptographyHelper
    {
        /// <summary>
        /// Null text or a null encoding throws the same NotImplementedException as valid input, not
        /// ArgumentNullException.
        /// </summary>
        public static string GenerateMD5Hash(string text, Encoding encoding)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateMD5Hash isn't available yet");
        }

        /// <summary>
        /// No default encoding is chosen, since the method throws before using the text.
        /// </summary>
        public static string GenerateMD5Hash(string text)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateMD5Hash isn't available yet");
        }

        /// <summary>
        /// The stream is never read, so its position is left where the caller put it.
        /// </summary>
        public static string GenerateMD5Hash(Stream stream)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateMD5Hash isn't available yet");
        }

        /// <summary>
        /// Behaves like the MD5 overloads: it throws for every text and encoding.
        /// </summary>
        public static string GenerateSHA1Hash(string text, Encoding encoding)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateSHA1Hash isn't available yet");
        }

        public static string GenerateSHA1Hash(string text)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateSHA1Hash isn't available yet");
        }

        /// <summary>
        /// The stream is not read or advanced.
        /// </summary>
        public static string GenerateSHA1Hash(Stream stream)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateSHA1Hash isn't available yet");
        }

        /// <summary>
        /// Throws for any input, including empty text.
        /// </summary>
        public static string GenerateSHA256Hash(string text, Encoding encoding)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateSHA256Hash isn't available yet");
        }

        public static string GenerateSHA256Hash(string text)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateSHA256Hash isn't available yet");
        }

        /// <summary>
        /// No bytes are consumed from the stream.
        /// </summary>
        public static string GenerateSHA256Hash(Stream stream)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateSHA256Hash isn't available yet");
        }

        /// <summary>
        /// Throws regardless of the text or encoding given.
        /// </summary>
        public static string GenerateSHA384Hash(string text, Encoding encoding)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateSHA384Hash isn't available yet");
        }

        public static string GenerateSHA384Hash(string text)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateSHA384Hash isn't available yet");
        }

        /// <summary>
        /// Leaves the stream untouched.
        /// </summary>
        public static string GenerateSHA384Hash(Stream stream)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateSHA384Hash isn't available yet");
        }

        /// <summary>
        /// Throws for any input.
        /// </summary>
        public static string GenerateSHA512Hash(string text, Encoding encoding)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateSHA512Hash isn't available yet");
        }

        public static string GenerateSHA512Hash(string text)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateSHA512Hash isn't available yet");
        }

        /// <summary>
        /// The stream is not read.
        /// </summary>
        public static string GenerateSHA512Hash(Stream stream)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.GenerateSHA512Hash isn't available yet");
        }

        /// <summary>
        /// Neither the bytes nor the password are examined, so an empty array or null password
        /// throws the same exception.
        /// </summary>
        public static byte[] EncryptRijndael(byte[] valueBytes, string password)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.EncryptRijndael isn't available yet");
        }

        /// <summary>
        /// Throws for all input, so encrypted data cannot be turned back.
        /// </summary>
        public static byte[] DecryptRijndael(byte[] valueBytes, string password)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: CryptographyHelper.DecryptRijndael isn't available yet");
        }
    }
}
