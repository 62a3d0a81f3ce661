/*
 * Describes a system message and the business voucher it can point to. U8MessageBase stores
 * attachment data as an XML string and turns it into AttachmentBase objects on the first
 * GetAttachments call, then caches that list. U8VoucherInfo.Parse builds a voucher from a
 * tab-separated string. Fields 0 to 2 are taken as they are, fields 4 to 6 lose their first two
 * characters, and field 3 is not read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using UFIDA.U8.ECE.UTU.Common.Contracts.U8Message.Attachment;
using ESBasic;

namespace UFIDA.U8.ECE.UTU.Common.Contracts.U8Message
{
    /// <summary>
    /// U8系统消息的抽象
    /// </summary>
    public class U8MessageBase : ContractBase
    {
        /// <summary>
        /// 消息标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 消息内容
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// 消息级别，1:一般；2：重要
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 发送时间
        /// </summary>
        public string SendTime { get; set; }

        /// <summary>
        /// 凭证
        /// </summary>
        public U8VoucherInfo VoucherInfo { get; set; }

        /// <summary>
        /// 要执行的一个命令，比如：执行一个exe命令
        /// </summary>
        public string U8CmdLine { get; set; }

        /// <summary>
        /// 附件信息
        /// </summary>
        public string AttachmentXML { get; set; }

        /// <summary>
        /// Stays null until the first GetAttachments call. After that the cached list is returned,
        /// and a later change to AttachmentXML does not rebuild it.
        /// </summary>
        private List<AttachmentBase> m_Attachments;
        public List<AttachmentBase> GetAttachments()
        {
            if (m_Attachments == null)
            {
                // The list is assigned before parsing. If XDocument.Parse throws, later calls
                // return this list without trying to parse again.
                m_Attachments = new List<AttachmentBase>();
                if (!string.IsNullOrEmpty(AttachmentXML))
                {
                    XDocument doc = XDocument.Parse(AttachmentXML);

                    // On an XDocument, Elements() yields only the root element, so
                    // AttachmentBase.Parse receives the whole root element.
                    var elements = doc.Elements();
                    foreach (var element in elements)
                    {
                        m_Attachments.Add(AttachmentBase.Parse(element));
                    }
                }
            }
            return m_Attachments;
        }
    }

    /// <summary>
    /// U8业务凭证
    /// </summary>
    public class U8VoucherInfo : ContractBase
    {
        /// <summary>
        /// 打开单据的类型
        /// </summary>
        public string VouucherType { get; set; }

        /// <summary>
        /// 凭证ID或是编号
        /// </summary>
        public string VouucherID { get; set; }

        /// <summary>
        /// 菜单ID，一般指UFIBarWebPart的MenuID的值
        /// </summary>
        public string MenuID { get; set; }

        /// <summary>
        /// 帐套
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 年度
        /// </summary>
        public string Year { get; set; }

        /// <summary>
        /// 数据源
        /// </summary>
        public string DataSource { get; set; }

        public static U8VoucherInfo Parse(string info)
        {
            // Null or empty input returns null. Any other input returns a voucher object, even if
            // it is empty.
            if (string.IsNullOrEmpty(info))
            {
                return null;
            }
            U8VoucherInfo voucher = new U8VoucherInfo();
            string[] infos = info.Split("\t".ToCharArray());
            // At least seven tab-separated fields are needed. With fewer, the voucher comes back
            // with every property null.
            if (infos != null && infos.Length > 6)
            {
                voucher.VouucherType = infos[0];
                voucher.VouucherID = infos[1];
                voucher.MenuID = infos[2];
                try
                {
                    // Substring(2) drops a two-character prefix, so "aa001" gives "001". A field
                    // of exactly two characters gives "". A shorter field throws, and the
                    // exception is logged and swallowed, so only that property stays null while
                    // parsing continues.
                    voucher.Account = infos[4].Substring(2);
                }
                catch (Exception ex)
                {
                    Utlis.WriteLog("解析帐套信息出错", ex, true);
                }
                try
                {
                    voucher.Year = infos[5].Substring(2);
                }
                catch (Exception ex)
                {
                    Utlis.WriteLog("解析帐套年度信息出错", ex, true);
                }
                try
                {
                    voucher.DataSource = infos[6].Substring(2);
                }
                catch (Exception ex)
                {
                    Utlis.WriteLog("解析DataSource信息出错", ex, true);
                }
            }
            return voucher;
        }
    }
    
    
}
