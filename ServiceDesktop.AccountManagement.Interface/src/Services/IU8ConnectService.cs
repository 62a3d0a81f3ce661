using ServiceDesktop.EnterpriseAuth.Interface;

namespace ServiceDesktop.AccountManagement.Interface.Services
{
    /// <summary>
    /// A U8 user (of the licence's service sign, on an application server) linked to the iSD
    /// account that is signed in for it.
    /// </summary>
    public class U8Connection
    {
        public U8Connection(ProductData licenseInfo, string u8UserID, string appServer, string isdUserName)
        {
            ServiceSign = licenseInfo.ServiceCode;
            U8UserID = u8UserID;
            AppServer = appServer;
            ISDUserName = isdUserName;
        }

        public string ServiceSign { get; private set; }
        public string U8UserID { get; private set; }
        public string AppServer { get; private set; }
        public string ISDUserName { get; private set; }
    }

    /// <summary>
    /// U8连接服务：links the U8 user who starts the desktop to an iSD account.
    /// </summary>
    public interface IU8ConnectService
    {
        U8Connection U8Connection { get; }

        /// <summary>
        /// The connection, or null when the user declines or the link fails.
        /// </summary>
        U8Connection ConnectU8(ProductData licenseInfo, string u8UserID, string appServer);
    }
}
