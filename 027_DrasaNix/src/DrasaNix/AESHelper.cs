using System;
using System.Security.Cryptography;
using System.Text;

namespace DrasaNix
{
    /// <summary>
    /// AES (ECB, PKCS7) with a fresh random key for each instance. encode and decode use that key;
    /// AESKey hands it on wrapped by the service's RSA public key (Utility.RSAEncrypt), so the
    /// service can answer under the same key.
    /// </summary>
    public class AESHelper
    {
        private readonly string _key = Guid.NewGuid().ToString("N").Substring(0, 16);

        public string AESKey
        {
            get { return Utility.RSAEncrypt(_key); }
        }

        public string encode(string plainText)
        {
            using (ICryptoTransform t = Create().CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public string decode(string cipherText)
        {
            using (ICryptoTransform t = Create().CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private Aes Create()
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = Encoding.ASCII.GetBytes(_key);
            return aes;
        }
    }

    /// <summary>
    /// The name the licence report (EnterpriseAuth) uses for the same AES-with-RSA-wrapped-key
    /// helper.
    /// </summary>
    public class AES_RSAHelper : AESHelper
    {
    }
}
