using ESPlus;

namespace UFIDA.U8.ECE.UTU.Common
{
    /// <summary>
    /// Settings shared by client and server: the user-ID grammar "user@system[|clientType]" (the
    /// log-on box offers user@U8, user@UTU and user@PDM) and the transport's size limits.
    /// </summary>
    public static class UTUCommonConfig
    {
        public const string UserIDSplitChar = "@";

        public const string UserIDTypeSplitChar = "|";

        /// <summary>
        /// The system of a user ID that names none.
        /// </summary>
        public const string DefaultSystemID = "U8";

        /// <summary>
        /// The system of the server's own API users.
        /// </summary>
        public const string APISystemID = "API";

        /// <summary>
        /// Longer payloads go as blobs in fragments.
        /// </summary>
        public const int MaxLengthOfMessage = 1024 * 1024;

        public const int MaxUserIDLength = 64;

        /// <summary>
        /// Tells the transport how long a user ID may be.
        /// </summary>
        public static void SetMaxUserIDLength()
        {
            GlobalUtil.SetMaxLengthOfUserID(MaxUserIDLength);
        }

        public static string GetAPIUserID(string userCode)
        {
            return UserIDInfo.CreateUserID(userCode, APISystemID);
        }
    }
}
