using System;
using DrasaNix;
using ServiceDesktop.Utils;
using Xunit;

namespace Utils.Tests
{
    public class CryptoTests
    {
        [Fact]
        public void DesValuesEncodedByThePluginsDecodeWithDESService()
        {
            string encoded = EncryptHelper.DESEncryptOfGB2312("服务码 ABC-123", "CHANGEME");
            Assert.Equal("服务码 ABC-123", DESService.DESDeCode(encoded, DESService.DES_Key));

            // A saved password is keyed by the user name, whatever its length.
            string saved = DataHelper.Encrypt("secret", "zhangsan2024");
            Assert.NotEqual("secret", saved);
            Assert.Equal("secret", EncryptHelper.DESDecryptOfGB2312(saved, "zhangsan2024"));
        }

        [Fact]
        public void AesDecodesWhatItEncodesAndHandsOnItsKeyUnderRsa()
        {
            var aes = new AESHelper();
            string request = "<message><body>问题 &amp; 描述</body></message>";
            Assert.Equal(request, aes.decode(aes.encode(request)));
            Assert.NotEqual(aes.encode(request), new AESHelper().encode(request));
            // One 1024-bit RSA block for the short key.
            Assert.Equal(128, Convert.FromBase64String(aes.AESKey).Length);
        }

        [Fact]
        public void RsaSplitsLongInputIntoModulusSizedBlocks()
        {
            // 70 characters of UTF-16 are 140 bytes: two blocks of at most 117 bytes each.
            string encrypted = RSAHelper.RSAEncrypt(new string('x', 70));
            Assert.Equal(256, Convert.FromBase64String(encrypted).Length);
        }
    }
}
