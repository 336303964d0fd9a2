/*
 * Encrypts a string with a key derived from the passphrase and a fresh random IV. It returns
 * Base64 of the IV followed by the ciphertext, which is the layout the decryptor splits apart.
 */
namespace NorriVo.Core.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Text;
    
    public class EncriptaRALTERO
    {
        private string claveEncripta = "<encryption-key>";
   
        public EncriptaRALTERO() { }

        public string Encriptar(string strTexto)
        {
            string clave = claveEncripta;
            PasswordDeriveBytes pwd = new PasswordDeriveBytes(clave, null);
            byte[] encry = Encriptar(strTexto, pwd.GetBytes(32));
            return Convert.ToBase64String(encry);
        }

        private byte[] Encriptar(string strtexto, byte[] key)
        {
            Rijndael rijndaelCSP = Rijndael.Create();
            rijndaelCSP.Key = key;
            // A new IV on every call makes equal texts encrypt differently, so the IV is stored at
            // the front for decryption to reuse.
            rijndaelCSP.GenerateIV();
            byte[] textoEncriptado;
            byte[] EncryptionIVKey; 

            byte[] utx8Text = UTF8Encoding.UTF8.GetBytes(strtexto);
            textoEncriptado = rijndaelCSP.CreateEncryptor().TransformFinalBlock(utx8Text, 0, utx8Text.Length);
            // For example, 20 UTF-8 bytes pad to 32 bytes of ciphertext, so the buffer holds 16 +
            // 32 = 48 bytes.
            EncryptionIVKey = new byte[rijndaelCSP.IV.Length + textoEncriptado.Length];
            rijndaelCSP.IV.CopyTo(EncryptionIVKey, 0);
            textoEncriptado.CopyTo(EncryptionIVKey, rijndaelCSP.IV.Length);
            rijndaelCSP.Clear();
            return EncryptionIVKey;
        }

    }
}
