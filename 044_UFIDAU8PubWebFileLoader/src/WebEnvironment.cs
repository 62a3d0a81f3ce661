using System.Runtime.InteropServices;

namespace UFIDA.U8.Pub.WebFileLoader
{
    /// <summary>
    /// How a download reaches the web: directly, through the system's (IE's) proxy, or through a
    /// proxy of its own, with or without its credentials.
    /// </summary>
    [ComVisible(false)]
    public interface IWebEnvironment
    {
        bool UseIEProxy { get; set; }
        bool UseProxy { get; set; }
        string ProxyUrl { get; set; }
        string ProxyUsername { get; set; }
        string ProxyPassword { get; set; }
        string ProxyDomain { get; set; }
        bool UseAuthentication { get; set; }
    }

    /// <summary>
    /// A direct connection until the caller sets a proxy.
    /// </summary>
    [ComVisible(false)]
    public class WebEnvironment : IWebEnvironment
    {
        public bool UseIEProxy { get; set; }
        public bool UseProxy { get; set; }
        public string ProxyUrl { get; set; }
        public string ProxyUsername { get; set; }
        public string ProxyPassword { get; set; }
        public string ProxyDomain { get; set; }
        public bool UseAuthentication { get; set; }
    }
}
