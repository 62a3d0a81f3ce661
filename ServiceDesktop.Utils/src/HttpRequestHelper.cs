using System;
using System.IO;
using System.Net;

namespace ServiceDesktop.Utils
{
    /// <summary>
    /// Plain HTTP calls to the desktop's services; a POST is DrasaNix.Utility.PostRequest (UTF-8
    /// text/xml) with the default timeout.
    /// </summary>
    public class HttpRequestHelper
    {
        private const int Timeout = 100000;

        public string GetRequest(string url)
        {
            WebRequest request = WebRequest.Create(url);
            request.Timeout = Timeout;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        public string PostRequest(string url, string data)
        {
            return DrasaNix.Utility.PostRequest(url, data, Timeout);
        }
    }

    public static class SystemInfoHelper
    {
        /// <summary>
        /// True when the address answers at all, with any HTTP status; false when it can't be
        /// reached within 5 seconds.
        /// </summary>
        public static bool IsInternetConnected(string url)
        {
            try
            {
                WebRequest request = WebRequest.Create(url);
                request.Timeout = 5000;
                request.GetResponse().Close();
                return true;
            }
            catch (WebException ex)
            {
                if (ex.Response == null) return false;
                ex.Response.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
