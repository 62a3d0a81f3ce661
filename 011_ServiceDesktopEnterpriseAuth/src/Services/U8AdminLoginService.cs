/*
 * Provides admin login as a service: it opens a modal U8AdminLoginForm built from the injected
 * auth and web server services and reports whether the user confirmed it.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Infrastructure.Interface.Services;

namespace ServiceDesktop.EnterpriseAuth.Services
{
    [Service(typeof(IU8AdminLoginService), AddOnDemand = true)]
    public class U8AdminLoginService : IU8AdminLoginService
    {
        IEnterpriseAuthService _enterpriseAuthService;
        IReservedWebServerService _webServerService;

        [ServiceDependency]
        public IEnterpriseAuthService EnterpriseAuthService
        {
            get { return _enterpriseAuthService; }
            set { _enterpriseAuthService = value; }
        }

        [ServiceDependency]
        public IReservedWebServerService WebServerService
        {
            set { _webServerService = value; }
        }

        /// <summary>
        /// Returns true only when the form closes with DialogResult.OK; Cancel or closing the
        /// window yields false. The dialog is shown without an owner.
        /// </summary>
        public bool AdminLogin()
        {
            var form = new U8AdminLoginForm(this.EnterpriseAuthService, _webServerService);
            return form.ShowDialog() == System.Windows.Forms.DialogResult.OK;
        }
    }
}
