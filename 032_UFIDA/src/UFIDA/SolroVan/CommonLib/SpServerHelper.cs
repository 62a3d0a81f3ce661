/*
 * Static helpers for checking whether a patch server can be reached: one passes the address to
 * WebServerContext for a check of the patch web service, the other sends an ICMP ping.
 */
using System;
using System.Net.NetworkInformation;
using System.Text;
using UFIDA.SolroVan.CommonLib.Stategies;

namespace UFIDA.SolroVan.CommonLib
{
    public static class SpServerHelper
    {
        public static bool TestSpServerConnect(string spServer)
        {
            return WebServerContext.TestSpServerConnect(spServer);
        }

        public static bool Ping(string ip)
        {
            try
            {
                // Sends one echo with a 1000 ms timeout and DontFragment set; any status other
                // than Success, or any exception, which is logged, yields false.
                int timeout = 1000;
                string data = "Test Data!";
                Ping pingSender = new Ping();
                PingOptions options = new PingOptions();
                options.DontFragment = true;
                byte[] buffer = Encoding.ASCII.GetBytes(data);
                PingReply reply = pingSender.Send(ip, timeout, buffer, options);
                if (reply.Status == IPStatus.Success)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.WriteLogFile("[SpServerHelper] - Ping() - catch exception " + ex.Message);
                return false;                
            }
        }
    }
}
