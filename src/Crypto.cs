using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ISIM
{
    /// <summary>
    /// Encodes one line of login.dat so that passwords are not kept as plain text, and decodes it
    /// again. Each encoded line is Base64 of the AES-encrypted UTF-8 text.
    /// </summary>
    public static class Crypto
    {
        private static readonly byte[] key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("ISIM login.dat"));
        private static readonly byte[] iv = MD5.Create().ComputeHash(key);

        public static string QuickEncrypt(string text)
        {
            byte[] plain = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(Transform(plain, true));
        }

        public static string QuickDecrypt(string text)
        {
            return Encoding.UTF8.GetString(Transform(Convert.FromBase64String(text), false));
        }

        private static byte[] Transform(byte[] data, bool encrypt)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor(key, iv) : aes.CreateDecryptor(key, iv))
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }
    }
}
