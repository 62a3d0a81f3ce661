using ServiceDesktop.Utils;

namespace ServiceDesktop.Plugins.MsgBox
{
    /// <summary>
    /// The vendor's broadcast messages, at BroadcastMessageURL of iSDLocalURL.xml (the service of
    /// the home tab's ads): the list, and a message marked as read. Replies come back without the
    /// service's default namespace, so that plain paths select in them.
    /// </summary>
    public static class MsgScanner
    {
        private const string Namespace = "http://schemas.datacontract.org/2004/07/Peldavik.U8ISD.MessageBackgroundService";

        /// <summary>
        /// BMessageQueryResponseData: Head/Sucess, Head/Message, and Body/BroadcastMessages with a
        /// BMessageQuery per message.
        /// </summary>
        public static string GetPeldaVikMsgList()
        {
            return Post("GetBMessages", "");
        }

        public static void NotifyReadPeldaVikMsg(string messageId)
        {
            Post("ReadBMessage", "<MessageId>" + System.Security.SecurityElement.Escape(messageId) + "</MessageId>");
        }

        private static string Post(string operation, string body)
        {
            string request = "<BMessageRequestData xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"" + Namespace + "\"><Body>" + body + "</Body></BMessageRequestData>";
            string reply = new HttpRequestHelper().PostRequest(UrlConfig.BroadcastMessageURL + "/" + operation, request);
            return reply.Replace("xmlns=\"" + Namespace + "\"", "");
        }
    }
}
