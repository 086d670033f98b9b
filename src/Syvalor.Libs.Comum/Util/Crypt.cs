/*
 * Encrypts and decrypts text with AES under one key derived when the class is first used, and
 * keeps the result as Base64 of the IV followed by the ciphertext. Criptografar writes the new IV
 * ahead of the ciphertext, and Descriptografar reads the first block's worth of bytes back as the
 * IV before it decrypts the rest, so each undoes the other.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Syvalor.Libs.Comum.Util
{
    /// <summary>
    /// AES encryption of the settings files' text, as Base64; each call takes a new IV, which
    /// leads the encrypted bytes.
    /// </summary>
    public static class Crypt
    {
        /// <summary>
        /// Derived once per process, so every encryption and decryption in it uses the same key.
        /// </summary>
        private static readonly byte[] Chave = DerivarChave();

        private static byte[] DerivarChave()
        {
            // PBKDF2 over 10,000 iterations; 32 bytes give a 256-bit AES key.
            using (var chave = new Rfc2898DeriveBytes("Syvalor.Libs.Comum", Encoding.UTF8.GetBytes("Syvalor.Libs.Comum.Configuracoes"), 10000))
                return chave.GetBytes(32);
        }

        private static Aes CriarAes()
        {
            var aes = Aes.Create();
            aes.Key = Chave;
            return aes;
        }

        public static string Criptografar(string texto)
        {
            using (var aes = CriarAes())
            using (var memory = new MemoryStream())
            {
                // The 16-byte IV goes first so that Descriptografar can recover it.
                memory.Write(aes.IV, 0, aes.IV.Length);
                // Disposing the CryptoStream writes the final padded block before ToArray reads
                // the buffer; ToArray still works after the stream is closed.
                using (var crypto = new CryptoStream(memory, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var bytes = Encoding.UTF8.GetBytes(texto);
                    crypto.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(memory.ToArray());
            }
        }

        public static string Descriptografar(string texto)
        {
            var bytes = Convert.FromBase64String(texto);
            using (var aes = CriarAes())
            {
                // A BlockSize of 128 bits gives a 16-byte IV. For example, 5 bytes of text are
                // padded to 16, so with the IV there are 32 bytes and 44 Base64 characters. Input
                // shorter than 16 bytes makes Array.Copy throw.
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(bytes, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, iv.Length, bytes.Length - iv.Length));
            }
        }
    }
}
