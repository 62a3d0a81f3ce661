// Stand-in for the U8 application server's login library (UFSoft.U8.Framework.Login.UI) whose
// clsLogin 037 U8AllinOne calls; the U8 host is not rebuilt. A plain stand-in: the stored form of
// a password is its SHA-1 in Base64 (not the host's own encoding), the strength of a password is
// the number of kinds of characters it uses, and the host's connection to UFSystem is the
// "U8ConnectionString" setting of the hosting program's configuration.
using System;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UFSoft.U8.Framework.Login.UI
{
    public class clsLogin
    {
        public string EnPassWord(string password)
        {
            using (SHA1 sha = SHA1.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
        }

        /// <summary>0 to 4: which of digits, lower-case and upper-case letters and other characters the password holds.</summary>
        public int GetPwdSecurityLevel(string password)
        {
            Func<char, bool>[] kinds = { char.IsDigit, char.IsLower, char.IsUpper, c => !char.IsLetterOrDigit(c) };
            return kinds.Count(kind => password.Any(kind));
        }

        /// <summary>The key (host name and process key) only unlocks the host's stored string, which the setting stands for.</summary>
        public string GetDefaultConnstring(string key)
        {
            return ConfigurationManager.AppSettings["U8ConnectionString"] ?? "";
        }
    }
}
