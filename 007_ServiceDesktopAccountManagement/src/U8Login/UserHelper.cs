using System.Security.Cryptography;
using System.Text;
using ServiceDesktop.AccountManagement;

namespace ServiceDesktop.U8Login
{
    public static class UserHelper
    {
        /// <summary>
        /// Checks a typed password against a user whose Password holds the account service's hash
        /// (IsHashedPwd): the MD5 of its UTF-8 bytes, as lower-case hex.
        /// </summary>
        public static bool IsCorrectPassword(string password, UserData user)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hash = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(password)))
                    hash.Append(b.ToString("x2"));
                return hash.ToString() == user.Password;
            }
        }
    }
}
