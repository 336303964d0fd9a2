using System;
using System.Text;
using System.Web.Security;
using System.IO;
using System.Security.Cryptography;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay
{
    /// <summary>
    /// Helpers for building the login data: the nonce encoding and the tranKey digest.
    /// </summary>
    public class General
    {
        /// <summary>
        /// base64 encoding for binary strings
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string Base64(byte[] input)
        {
            return Convert.ToBase64String(input);
        }

        /// <summary>
        /// base64 encoding for string
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string Base64(string input)
        {
            return input == null ? "" : Convert.ToBase64String(Encoding.UTF8.GetBytes(input));
        }

        /// <summary>
        /// Sha1 for binary values
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static byte[] ToSha1(string text)
        {
            SHA1 sha1 = new SHA1CryptoServiceProvider();
            // The hash covers the bytes that StreamWriter writes, which use its default UTF-8
            // encoding without a byte-order mark.
            return sha1.ComputeHash(ToStream(text));
        }

        public static Stream ToStream(string text)
        {
            MemoryStream stream = new MemoryStream();
            // The writer is not disposed, since disposing it would also close the stream that gets
            // returned.
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(text);
            writer.Flush();
            // The position is rewound so the caller reads from the first byte.
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Calculates the tranKey
        /// </summary>
        /// <param name="nonce"></param>
        /// <param name="seed"></param>
        /// <param name="tranKey"></param>
        /// <returns></returns>
        public static string getTranKey(string nonce, string seed, string tranKey)
        {
            // The digest is Base64(SHA-1(nonce + seed + tranKey)); the order of concatenation
            // matters, and a change to any part changes the result.
            return Base64(ToSha1(nonce + seed + tranKey));
        }


        /// <summary>
        /// Calculates the nonce
        /// </summary>
        /// <param name="nonce"></param>
        /// <returns></returns>
        public static string getNonce(string nonce)
        {
            // A null input yields an empty string instead of throwing.
            return Base64(nonce);
        }
    }
}
