using ServiceDesktop.AccountManagement;

namespace ServiceDesktop.U8Login
{
    /// <summary>
    /// Turns the account service's UserInfo into the desktop's UserData.
    /// </summary>
    public static class UserDataConverter
    {
        /// <summary>
        /// Field-by-field copy, so a field added to either class is lost unless it is mapped here.
        /// Password and IsHashedPwd pass through unchanged, so a hash stays a hash. A null userInfo
        /// throws NullReferenceException.
        /// </summary>
        public static UserData Convert(UserInfo userInfo)
        {
            return new UserData
            {
                UserId = userInfo.Uid,
                UserName = userInfo.UserName,
                Password = userInfo.Password,
                IsHashedPwd = userInfo.IsHashedPwd,
                RealName = userInfo.Name,
                NickName = userInfo.NickName,
                MobilePhone = userInfo.Mobile,
                Email = userInfo.Email,
                IsEmailValidate = userInfo.IsEmailValidate,
                IsMobileValidate = userInfo.IsMobileValidate,
                AccessToken = userInfo.AppToken,
                HeadPic = userInfo.Avatar,
                IsAdmin = userInfo.IsAdmin,
                Department = userInfo.Department,
                Job = userInfo.Job,
                Role = userInfo.Role,
                QQ = userInfo.QQ,
                Wechat = userInfo.Wechat,
                MSN = userInfo.MSN,
                ServiceCodeOfUser = userInfo.Servicesign,
                EnterpriseNameOfUser = userInfo.Comname,
                EnterpriseName2OfUser = userInfo.Comname2,
                ProductVersionOfUser = userInfo.U8Version,
                iSDVersionOfUser = userInfo.iSDVersion,
            };
        }
    }
}
