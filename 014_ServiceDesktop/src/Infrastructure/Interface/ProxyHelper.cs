/*
 * Sets the process-wide WebRequest.DefaultWebProxy from the proxy mode in UserConfig. Mode "1"
 * builds a proxy from the configured host, port and credentials. Mode "2" uses the system proxy,
 * and any other value installs a WebProxy with no address.
 */
using System.Net;

namespace ServiceDesktop.Infrastructure.Interface
{
    public static class ProxyHelper
    {
        /// <summary>
        /// 将ISD的代理设置给DefaultWebProxy
        /// </summary>
        public static void SetDefaultProxy()
        {
            WebProxy proxy = new WebProxy();

            if (UserConfig.EnableProxy == "1")//自定义代理
            {
                try
                {
                    string server = "http://" + UserConfig.ProxyServer + ":" + UserConfig.ProxyPort;
                    string user = UserConfig.ProxyUser;
                    string password = UserConfig.ProxyPassword;

                    proxy.Address = new System.Uri(server);
                    // Credentials are attached only when both the user name and the password are
                    // non-empty.
                    if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(password))
                    {
                        proxy.Credentials = new NetworkCredential(user, password);
                    }
                    WebRequest.DefaultWebProxy = proxy;
                }
                catch (System.Exception)
                {
                    // If the Uri constructor throws, for example on an empty host or a non-numeric
                    // port, the WebProxy created at the top is installed, still without an
                    // address.
                    WebRequest.DefaultWebProxy = proxy;//用最初的
                }
            }
            else if (UserConfig.EnableProxy == "2")//IE代理
            {
                WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
            }
            else
            {
                WebRequest.DefaultWebProxy = proxy;
            }
        }
    }
}
