using UFIDA.U8.ECE.UTU.Client.UI.Base.Engine;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;

namespace UFIDA.U8.ECE.UTU.Client.UI.Base
{
    /// <summary>
    /// The running client: the engine that the program creates and sets here, and the signed-in
    /// user, whom the engine sets at each log-on.
    /// </summary>
    public class UTUContext
    {
        private static readonly UTUContext _current = new UTUContext();

        public static UTUContext Current
        {
            get { return _current; }
        }

        public UTUClient ClientEngine { get; set; }

        public string UserID { get; set; }

        public string Password { get; set; }

        public PersonInfo User { get; set; }

        /// <summary>The signed-in user's folder: the local message store and received files.</summary>
        public string UserPath { get; set; }

        /// <summary>The signed-in user's settings (editor font, hot keys, save path).</summary>
        public UTUConfig.UserConfig UserConfig { get; set; }

        /// <summary>Set when the contact groups came new from the server and the group tree has to be built again.</summary>
        public bool IsUpdateMyContact { get; set; }
    }
}
