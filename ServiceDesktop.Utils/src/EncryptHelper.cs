using DrasaNix;

namespace ServiceDesktop.Utils
{
    /// <summary>
    /// DES over GB2312 text, as hex; the same cipher as DrasaNix.DESService, so each decodes what
    /// the other encodes.
    /// </summary>
    public static class EncryptHelper
    {
        public static string DESEncryptOfGB2312(string text, string key)
        {
            return DESService.DESEnCode(text, key);
        }

        public static string DESDecryptOfGB2312(string text, string key)
        {
            return DESService.DESDeCode(text, key);
        }
    }

    /// <summary>
    /// RSA with the ticket system's public key: DrasaNix.Utility.RSAEncrypt under the name the
    /// desktop's callers use.
    /// </summary>
    public static class RSAHelper
    {
        public static string RSAEncrypt(string text)
        {
            return Utility.RSAEncrypt(text);
        }
    }
}
