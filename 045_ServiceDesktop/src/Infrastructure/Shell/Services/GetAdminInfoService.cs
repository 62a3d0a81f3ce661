using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.MainWorkbench.Interface.BusinessEntities;
using ServiceDesktop.MainWorkbench.Interface.Services;

namespace ServiceDesktop.Infrastructure.Shell.Services
{
    /// <summary>
    /// Knows an enterprise's administrator once a user of that service code who is its
    /// administrator has signed in; the answer is kept for the rest of the session.
    /// </summary>
    public class GetAdminInfoService : IGetAdminInfoService
    {
        private readonly Dictionary<string, AdminInfo> _admins = new Dictionary<string, AdminInfo>();

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public AdminInfo GetAdminInfo(string serviceCode)
        {
            AdminInfo admin;
            lock (_admins)
                if (_admins.TryGetValue(serviceCode, out admin))
                    return admin;

            // The account module registers the sign-in service after the shell's services.
            IUserSelectService users = WorkItem.Services.Get<IUserSelectService>();
            UserData user = users == null ? null : users.CurrentUser;
            if (user == null || !user.IsAdmin || user.ServiceCodeOfUser != serviceCode)
                return null;

            admin = new AdminInfo { Name = string.IsNullOrEmpty(user.RealName) ? user.UserName : user.RealName };
            lock (_admins)
                _admins[serviceCode] = admin;
            return admin;
        }
    }
}
