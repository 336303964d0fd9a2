using System;
using System.Security.Cryptography;
using System.Text;

namespace NorriVo.Core.Helpers
{
    /// <summary>
    /// MD5 hash of a text, as the lowercase hexadecimal string that the user tables store for
    /// passwords and application ids.
    /// </summary>
    public class CryptoMD5
    {
        public string GetMD5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
