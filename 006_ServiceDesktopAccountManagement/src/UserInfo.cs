/*
 * Holds a user's account details as plain get/set properties over private fields, with no
 * validation and no logic of its own. Strings and Avatar start as null and bools as false until a
 * caller sets them. Nothing in the class ties values together, so setting IsHashedPwd changes
 * nothing about what Password holds. Keeping such values consistent is up to the code that fills
 * the object.
 */
namespace ServiceDesktop.AccountManagement
{
    public class UserInfo
    {
        private string email;
        private string password;
        private bool isHashedPwd;
        private string comname;
        private string comname2;
        private string mobile;
        private string servicesign;
        private string locknum;
        private string name;
        private string uid;
        /// <summary>
        /// Old password sits in its own field beside Password; the class never compares, clears or
        /// checks the two.
        /// </summary>
        private string oldpassword;
        private string userName;
        private string nickName;
        private string appToken;
        /// <summary>
        /// The Avatar property stores and returns the array reference itself, so a change to the
        /// array's contents made through one reference shows through every other reference to it.
        /// </summary>
        private byte[] avatar;
        private bool isAdmin;
        private string department;
        private string job;
        private string role;
        private string qq;
        private string wechat;
        private string msn;
        private string u8Version;
        private string isdVersion;
        /// <summary>
        /// These are independent flags with no setter logic. Each one reads back exactly what was
        /// last assigned, and false if it was never set.
        /// </summary>
        private bool chooseEmail;
        private bool isEmailValidate;
        private bool isMobileValidate;
        private string recommender;

        public string Email { get => email; set => email = value; }
        public string Password { get => password; set => password = value; }
        public bool IsHashedPwd { get => isHashedPwd; set => isHashedPwd = value; }
        public string Comname { get => comname; set => comname = value; }
        public string Comname2 { get => comname2; set => comname2 = value; }
        public string Mobile { get => mobile; set => mobile = value; }
        public string Servicesign { get => servicesign; set => servicesign = value; }
        public string Locknum { get => locknum; set => locknum = value; }
        public string Name { get => name; set => name = value; }
        public string Uid { get => uid; set => uid = value; }
        public string Oldpassword { get => oldpassword; set => oldpassword = value; }
        public string UserName { get => userName; set => userName = value; }
        public string NickName { get => nickName; set => nickName = value; }
        public string AppToken { get => appToken; set => appToken = value; }
        public byte[] Avatar { get => avatar; set => avatar = value; }
        public bool IsAdmin { get => isAdmin; set => isAdmin = value; }
        public string Department { get => department; set => department = value; }
        public string Job { get => job; set => job = value; }
        public string Role { get => role; set => role = value; }
        public string QQ { get => qq; set => qq = value; }
        public string Wechat { get => wechat; set => wechat = value; }
        public string MSN { get => msn; set => msn = value; }
        public string U8Version { get => u8Version; set => u8Version = value; }
        public string iSDVersion { get => isdVersion; set => isdVersion = value; }
        public bool ChooseEmail { get => chooseEmail; set => chooseEmail = value; }
        public bool IsEmailValidate { get => isEmailValidate; set => isEmailValidate = value; }
        public bool IsMobileValidate { get => isMobileValidate; set => isMobileValidate = value; }
        public string Recommender { get => recommender; set => recommender = value; }
    } 
}
