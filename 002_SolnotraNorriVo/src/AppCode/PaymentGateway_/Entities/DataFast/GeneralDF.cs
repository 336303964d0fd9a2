/*
 * Hashing and encoding helpers for authentication values. getTranKey joins nonce, seed and key in
 * that order, writes the text as UTF-8 into a memory stream, hashes it with SHA-1 and returns the
 * 20-byte digest as Base64. getNonce Base64-encodes the UTF-8 bytes of the nonce.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.DataFast
{
    public class GeneralDF
    {
        public static string Base64(byte[] input)
        {
            return Convert.ToBase64String(input);
        }

        public static string Base64(string input)
        {
            if (input != null)
            {
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(input));
            }

            // A null input yields an empty string instead of throwing.
            return "";
        }

        public static byte[] ToSha1(string text)
        {
            var m = new SHA1CryptoServiceProvider();

            return m.ComputeHash(ToStream(text));
        }

        public static Stream ToStream(string text)
        {
            var stream = new MemoryStream();
            // StreamWriter with no encoding given writes UTF-8 without a byte order mark, so the
            // digest equals one taken over the plain UTF-8 bytes.
            var writer = new StreamWriter(stream);
            writer.Write(text);
            writer.Flush();
            // Rewinding lets ComputeHash read from the start; left at the end, the stream would
            // hash as empty input.
            stream.Position = 0;

            return stream;
        }

        public static string getTranKey(string nonce, string seed, string tranKey)
        {
            // Changing the order of the three parts changes the digest.
            return Base64(ToSha1(nonce + seed + tranKey));
        }

        public static string getNonce(string nonce)
        {
            return Base64(nonce);
        }
    }
}
