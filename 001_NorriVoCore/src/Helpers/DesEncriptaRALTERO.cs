/*
 * Decrypts what the matching encryptor produces. The Base64 input is decoded and split into a
 * leading IV and the ciphertext, which are decrypted with a 32-byte key derived from the class
 * passphrase and read back as UTF-8.
 */
namespace NorriVo.Core.Helpers
{
    using System;
    using System.Security.Cryptography;
    using System.Text;
    
    public class DesEncriptaRALTERO
    {
        private string claveEncripta = "<encryption-key>";

        public DesEncriptaRALTERO() { }

        public string DesEncriptar(string strTexto) {
            string clave = claveEncripta;
            PasswordDeriveBytes pwd = new PasswordDeriveBytes(clave, null);
            byte[] InputText = Convert.FromBase64String(strTexto);
            // GetBytes(32) gives a 256-bit key, which matches the encryptor's key only when both
            // use the same passphrase.
            byte[] descry = DesEncriptar(InputText, pwd.GetBytes(32));
            return Encoding.UTF8.GetString(descry);
        }
        private byte[] DesEncriptar(byte[] strTexto, byte[] key)
        {
            Rijndael rijndaelCSP = Rijndael.Create();
            rijndaelCSP.Key = key;
            byte[] IV = new byte[rijndaelCSP.IV.Length];
            // Input shorter than the IV (16 bytes at the default block size) gives a negative
            // array length, so the call throws.
            byte[] textotransform = new byte[strTexto.Length - rijndaelCSP.IV.Length];
            Array.Copy(strTexto, IV, IV.Length);
            rijndaelCSP.IV = IV;
            Array.Copy(strTexto, IV.Length, textotransform, 0, textotransform.Length);
            var textoEncriptado = rijndaelCSP.CreateDecryptor().TransformFinalBlock(textotransform, 0, textotransform.Length);
            return textoEncriptado;
        }
    }
}
