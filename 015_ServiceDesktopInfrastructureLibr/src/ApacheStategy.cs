using ServiceDesktop.Infrastructure.Interface.Services;
using UFIDA.SolroVan.CommonLib.Stategies;

namespace ServiceDesktop.Infrastructure.Library.Services
{
    /// <summary>
    /// Apache保留Web服务器的策略: the server is reached at the Apache port, as the patch client's
    /// ApacheWebServerStategy maps the address (port from SpusConfig.xml, else the default).
    /// </summary>
    public class ApacheStategy : IReservedWebServerStategy
    {
        private readonly ApacheWebServerStategy _apache = new ApacheWebServerStategy();

        /// <summary>
        /// 下一个策略: the IIS strategy, which keeps the address as it is.
        /// </summary>
        public IReservedWebServerStategy Next
        {
            get { return new IISStategy(); }
        }

        public string GetFinalAddress(string originalAddress)
        {
            return _apache.GetFinalAddress(originalAddress);
        }
    }
}
