/*
 * An attachment whose decoded bytes are read fully into Text, using the encoding from its creation
 * argument.
 */
using System.IO;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.U8Message.Attachment
{
    /// <summary>
    /// 链接
    /// </summary>
    public class HtmlAttachment : AttachmentBase
    {
        public string Text { get; private set; }
        public HtmlAttachment(AttachmentCreateArg info)
            : base(info)
        {
            // StreamReader honours a leading byte order mark over the given encoding.
            using (MemoryStream ms = new MemoryStream(info.Info))
            using (StreamReader sr = new StreamReader(ms, info.GetEncoding()))
            {
                this.Text = sr.ReadToEnd();
            }
        }

       
    }
}
