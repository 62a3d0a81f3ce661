// Stand-in for the COM interop assembly Interop.U8RsaTool (the U8 RSA key tool) whose RsaClass
// 037 U8AllinOne asks for a new key pair. It makes the pair with .NET's RSA: the public key is
// .NET's XML form with an empty RSAKeyID element, which the caller fills with the key's id; the
// private key is .NET's full XML form.
using System;
using System.Security.Cryptography;

namespace Interop.U8RsaTool
{
    public class RsaClass
    {
        public bool GenKeys(ref string publicKey, ref string privateKey, ref string errDesc)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024))
                {
                    publicKey = rsa.ToXmlString(false).Replace("<RSAKeyValue>", "<RSAKeyValue><RSAKeyID></RSAKeyID>");
                    privateKey = rsa.ToXmlString(true);
                }
                return true;
            }
            catch (Exception ex)
            {
                errDesc = ex.Message;
                return false;
            }
        }
    }
}
