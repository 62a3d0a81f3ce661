using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DrasaNix
{
    /// <summary>
    /// DES (CBC, IV = key) over GB2312 text, written as upper-case hex. The key is the first eight
    /// characters of the given key, padded with spaces. The plug-ins hand values between each
    /// other encoded with DES_Key.
    /// </summary>
    public static class DESService
    {
        public const string DES_Key = "CHANGEME";

        public static string DESEnCode(string text, string key)
        {
            byte[] data = Encoding.GetEncoding("GB2312").GetBytes(text);
            StringBuilder hex = new StringBuilder();
            foreach (byte b in Transform(data, key, true))
                hex.AppendFormat("{0:X2}", b);
            return hex.ToString();
        }

        public static string DESDeCode(string hex, string key)
        {
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return Encoding.GetEncoding("GB2312").GetString(Transform(data, key, false));
        }

        private static byte[] Transform(byte[] data, string key, bool encrypt)
        {
            using (DES des = DES.Create())
            {
                des.Key = des.IV = Encoding.ASCII.GetBytes(key.PadRight(8).Substring(0, 8));
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encrypt ? des.CreateEncryptor() : des.CreateDecryptor(), CryptoStreamMode.Write))
                        cs.Write(data, 0, data.Length);
                    return ms.ToArray();
                }
            }
        }
    }
}
