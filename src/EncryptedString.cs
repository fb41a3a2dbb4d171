using System;
using System.Security.Cryptography;
using System.Text;

namespace IambicMaster
{
    /// <summary>
    /// The format of the program's own text files (sprint.txt, ss.txt and scores.txt): the UTF-8
    /// text encrypted with AES under the key and IV below, stored as one line of Base64.
    /// </summary>
    public static class EncryptedString
    {
        static readonly byte[] key = new byte[32] {
            0xE3, 0x53, 0xDD, 0x68, 0x8D, 0x25, 0xAA, 0x0E, 0x16, 0x1F, 0xC1, 0x18, 0x0E, 0xEB, 0x88, 0x4E,
            0x38, 0xDF, 0xBB, 0x98, 0x24, 0xC0, 0x80, 0xA9, 0x2F, 0x80, 0xFE, 0x0A, 0xB7, 0x8B, 0x4A, 0x33 };
        static readonly byte[] iv = new byte[16] {
            0xAC, 0x91, 0x89, 0x2E, 0xBB, 0xD2, 0x9D, 0x94, 0x5F, 0xB7, 0xCA, 0xE6, 0xBA, 0x9C, 0xED, 0x03 };

        public static string Encrypt(string plainText)
        {
            byte[] data = Encoding.UTF8.GetBytes(plainText);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform transform = aes.CreateEncryptor(key, iv))
            {
                return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string Decrypt(string cipherText)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform transform = aes.CreateDecryptor(key, iv))
            {
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
