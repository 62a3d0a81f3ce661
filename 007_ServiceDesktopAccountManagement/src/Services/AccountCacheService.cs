using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.Utils;

namespace ServiceDesktop.AccountManagement.Services
{
    /// <summary>
    /// Keeps each account signed in on this computer as UULogin/&lt;user&gt;/&lt;name&gt;.dat (the UserData
    /// XML, its password encrypted with the user name, or empty unless SavePassword), and its head
    /// picture as mhead.jpg beside it, the files that UUPersonInfo reads and rewrites.
    /// </summary>
    public class AccountCacheService : IAccountCacheService
    {
        public UserData LastUser
        {
            get
            {
                if (!Directory.Exists(PathConfig.UULogin))
                    return null;
                FileInfo last = new DirectoryInfo(PathConfig.UULogin).GetFiles("*.dat", SearchOption.AllDirectories)
                    .OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
                if (last == null)
                    return null;
                UserData user;
                using (Stream stream = last.OpenRead())
                    user = (UserData)new XmlSerializer(typeof(UserData)).Deserialize(stream);
                user.Password = user.SavePassword && !string.IsNullOrEmpty(user.Password)
                    ? EncryptHelper.DESDecryptOfGB2312(user.Password, user.UserName) : "";
                return user;
            }
        }

        public void Save(UserData user)
        {
            string folder = Path.Combine(PathConfig.UULogin, user.UserName);
            Directory.CreateDirectory(folder);
            // The same file name as UUPersonInfo's: the user name cut at its first "@".
            int index = user.UserName.IndexOf("@");
            string name = (index > 0 ? user.UserName.Substring(0, index) : user.UserName) + ".dat";

            UserData saved = user.SerializeClone();
            saved.Password = user.SavePassword ? DataHelper.Encrypt(user.Password, user.UserName) : "";
            saved.SerializeFile(Path.Combine(folder, name));
            if (user.HeadPic != null && user.HeadPic.Length > 0)
                File.WriteAllBytes(Path.Combine(folder, "mhead.jpg"), user.HeadPic);
        }
    }
}
