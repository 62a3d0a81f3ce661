/*
 * Turns an XML attachment element into a typed attachment. Parse splits element text of the form
 * "[name]payload", picks a class from the FileType attribute, Base64-decodes the payload and
 * builds that class by reflection through its AttachmentCreateArg constructor. AttachmentCreateArg
 * carries the bytes, name and encoding name, and maps that name to an Encoding, defaulting to
 * UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using UFIDA.U8.ECE.UTU.Common.Resource;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.U8Message.Attachment
{
    /// <summary>
    /// U8消息的附件信息
    /// </summary>
    public abstract class AttachmentBase : ContractBase
    {
        /// <summary>
        /// A case-insensitive map from FileType values to attachment classes; only "html" is
        /// registered, so "HTML" also resolves to HtmlAttachment.
        /// </summary>
        static Dictionary<string, Type> Cache;
        /// <summary>
        /// Greedy and unanchored: for "x[a.htm]QUJD", FileName is "a.htm" and base64 is "QUJD", and
        /// the leading "x" is dropped. Without brackets the match fails and the whole text stays as
        /// the payload.
        /// </summary>
        static Regex FileNameRegex;
        static AttachmentBase()
        {
            //[FileName]***
            FileNameRegex = new Regex(@"\[(?<FileName>[\s|\S]*)\](?<base64>[\s|\S]*)"
                , RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);

            Cache = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            Cache.Add("html", typeof(HtmlAttachment));
        }

        /// <summary>
        /// The encoding is resolved before any subclass constructor body runs, so subclasses can
        /// already rely on Encoding.
        /// </summary>
        public AttachmentBase(AttachmentCreateArg info)
        {
            this.Encoding = info.GetEncoding();
        }

        public System.Text.Encoding Encoding { get; protected set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; protected set; }
        /// <summary>
        /// parse
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static AttachmentBase Parse(XElement xml)
        {
            string content = xml.Value;
            if (string.IsNullOrEmpty(content)) return null;
            //文件类型
            string fileType = Utlis.GetXAttributeValue<string>(xml, "FileType", null);

            Match match = FileNameRegex.Match(content);
            if (match.Groups["base64"] != null && match.Groups["base64"].Success)
                content = match.Groups["base64"].Value;

            string fileName = string.Empty;
            if (match.Groups["FileName"] != null && match.Groups["FileName"].Success)
            {
                fileName = match.Groups["FileName"].Value;
            }

            Type type = null;
            // A missing FileType falls back to HtmlAttachment; an unknown value leaves type null,
            // and Parse then returns null.
            if (string.IsNullOrEmpty(fileType))
            {
                type = typeof(HtmlAttachment);
            }
            else if (Cache.ContainsKey(fileType)) type = Cache[fileType];
            if (type != null)
            {
                // Convert.FromBase64String throws FormatException on a payload that is not valid
                // Base64, so malformed content fails here instead of returning null.
                byte[] buffer = Convert.FromBase64String(content);
                //读取
                string fName = Utlis.GetXAttributeValue<string>(xml, "FileName", TextResource.Attachments);
                string encoding = Utlis.GetXAttributeValue<string>(xml, "Encoding", null);
                // A non-empty FileName attribute, or its TextResource fallback, replaces the
                // bracketed name.
                if (!string.IsNullOrEmpty(fName)) fileName = fName;
                AttachmentCreateArg arg = new AttachmentCreateArg
                {
                    FileName = fileName,
                    Info = buffer,
                    Encoding = encoding
                };

                // Each class in Cache needs a public constructor taking one AttachmentCreateArg;
                // otherwise GetConstructor returns null and Invoke throws.
                var constructor = type.GetConstructor(new Type[] { typeof(AttachmentCreateArg) });
                // The base constructor sets only Encoding, so FileName is filled from the parsed
                // name below unless the subclass set one.
                var result = constructor.Invoke(new object[] { arg }) as AttachmentBase;
                //如果文件名是空的
                if (string.IsNullOrEmpty(result.FileName))
                    result.FileName = fileName;
                return result;
            }
            return null;
        }
    }

    public class AttachmentCreateArg
    {
        /// <summary>
        /// Names match case-insensitively, so "utf8" gives Encoding.UTF8, while "utf-8" or any
        /// other name is not found.
        /// </summary>
        static Dictionary<string, System.Text.Encoding> cache;
        static AttachmentCreateArg()
        {
            cache = new Dictionary<string, Encoding>(StringComparer.OrdinalIgnoreCase);
            cache.Add("ASCII", System.Text.Encoding.ASCII);
            cache.Add("Unicode", System.Text.Encoding.Unicode);
            cache.Add("UTF8", System.Text.Encoding.UTF8);
        }
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 文件字节
        /// </summary>
        public byte[] Info { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string Encoding { get; set; }

        public System.Text.Encoding GetEncoding()
        {
            // Empty or unknown names fall back to a fresh UTF8Encoding that emits a byte order
            // mark and does not throw on invalid bytes.
            if (string.IsNullOrEmpty(this.Encoding)) return new UTF8Encoding(true, false);
            if (cache.ContainsKey(this.Encoding)) return cache[this.Encoding];
            return new UTF8Encoding(true, false);
        }
    }
}
