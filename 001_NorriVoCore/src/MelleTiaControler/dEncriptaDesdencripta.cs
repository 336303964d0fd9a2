/*
 * Encrypts and decrypts strings with Rijndael. Encripta turns ASCII text into Base64 ciphertext
 * and Desencripta reverses it. Both use the public Clave and IV fields, so text decrypts only with
 * the same key and IV it was encrypted with.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace NorriVo.Core.MelleTiaControler
{
    public class dEncriptaDesdencripta
    {
        public byte[] Clave = Encoding.ASCII.GetBytes("PLACEHOLDER_KEY_24_BYTES");
        public byte[] IV = Encoding.ASCII.GetBytes("PLACEHOLDER_IV16");

        public string Encripta(string Cadena)
        {
            byte[] encript;
            // Characters outside ASCII become '?' here and come back as '?' after decryption.
            byte[] textoEncriptar = Encoding.ASCII.GetBytes(Cadena);
            RijndaelManaged objRijndael = new RijndaelManaged();

            using (MemoryStream memoryStream = new MemoryStream(textoEncriptar.Length))
            {
                // With Rijndael's defaults (128-bit block, CBC mode, PKCS7 padding), output is
                // padded to whole 16-byte blocks. Five characters give 16 bytes, which is 24
                // Base64 characters; sixteen characters give 32 bytes, which is 44.
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, objRijndael.CreateEncryptor(Clave, IV), CryptoStreamMode.Write))
                {
                    cryptoStream.Write(textoEncriptar, 0, textoEncriptar.Length);
                    cryptoStream.FlushFinalBlock();
                    cryptoStream.Close();
                }
                // ToArray still works after the CryptoStream has closed memoryStream.
                encript = memoryStream.ToArray();
            }

            return Convert.ToBase64String(encript);
        }
        public string Desencripta(string Cadena)
        {
            byte[] EncriptarEnBytes = Convert.FromBase64String(Cadena);
            byte[] DesencriptarEnBytes = new byte[EncriptarEnBytes.Length];
            string TextoDesencriptado = String.Empty;
            RijndaelManaged objRijndael = new RijndaelManaged();

            using (MemoryStream memoryStream = new MemoryStream(EncriptarEnBytes))
            {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, objRijndael.CreateDecryptor(this.Clave, this.IV), CryptoStreamMode.Read))
                {
                    using (StreamReader streamReader = new StreamReader(cryptoStream, true))
                        TextoDesencriptado = streamReader.ReadToEnd();
                }
            }
            return TextoDesencriptado;
        }
    }

}
