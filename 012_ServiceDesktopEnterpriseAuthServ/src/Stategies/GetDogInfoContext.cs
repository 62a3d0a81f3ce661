using System;
using UFIDA.SolroVan.CommonLib.Stategies;

namespace ServiceDesktop.EnterpriseAuth.ServiceProxies.Stategies
{
    /// <summary>
    /// A dongle-info strategy over the patch client's web-server strategies: the Apache one maps the
    /// address to the Apache port, the IIS one keeps it as it is; each one's next is the other.
    /// </summary>
    public class WebServerGetDogInfoStategy : GetDogInfoStategy
    {
        private readonly WebServerStategy _webServer;

        public WebServerGetDogInfoStategy(WebServerStategy webServer)
        {
            _webServer = webServer;
        }

        public override GetDogInfoStategy Next
        {
            get
            {
                if (_webServer is IISWebServerStategy)
                    return new WebServerGetDogInfoStategy(new ApacheWebServerStategy());
                return new WebServerGetDogInfoStategy(new IISWebServerStategy());
            }
        }

        /// <summary>
        /// The patch server is reached in the same two ways as the application server.
        /// </summary>
        public override GetDogInfoStategy SpusNext
        {
            get { return Next; }
        }

        public override string GetFinalAddress(string originalAddress)
        {
            return _webServer.GetFinalAddress(originalAddress);
        }
    }

    /// <summary>
    /// Process-wide strategy for the application and patch server lookups, starting from the patch
    /// client's current web-server strategy. A lookup that fails is tried once more with the next
    /// strategy, which is kept when it succeeds.
    /// </summary>
    public static class GetDogInfoContext
    {
        private static GetDogInfoStategy _stategy;

        public static GetDogInfoStategy Stategy
        {
            get
            {
                if (_stategy == null)
                    _stategy = new WebServerGetDogInfoStategy(WebServerContext.Stategy);
                return _stategy;
            }
        }

        public static string GetEncryptionServerName(string appServerAddress)
        {
            return Call(s => s.GetEncryptionServerName(appServerAddress), "", s => s.Next);
        }

        public static string GetSpusServerIp(string spusServerAddress)
        {
            return Call(s => s.GetSpusServerIp(spusServerAddress), "ServerException", s => s.SpusNext);
        }

        public static string GetLocalSpsPeriod(string serviceCode, string spusServerAddress)
        {
            return Call(s => s.GetLocalSpsPeriod(serviceCode, spusServerAddress), "ServerException", s => s.SpusNext);
        }

        public static DateTime GetLocalSpsDate(string spusServerAddress)
        {
            return Call(s => s.GetLocalSpsDate(spusServerAddress), DateTime.MinValue, s => s.SpusNext);
        }

        public static DateTime GetU8ServerSystemDate(string appServerAddress)
        {
            return Call(s => s.GetU8ServerSystemDate(appServerAddress), DateTime.MinValue, s => s.Next);
        }

        private static T Call<T>(Func<GetDogInfoStategy, T> lookup, T failure, Func<GetDogInfoStategy, GetDogInfoStategy> next)
        {
            T result = lookup(Stategy);
            if (!Equals(result, failure)) return result;
            GetDogInfoStategy other = next(Stategy);
            result = lookup(other);
            if (!Equals(result, failure)) _stategy = other;
            return result;
        }
    }
}
