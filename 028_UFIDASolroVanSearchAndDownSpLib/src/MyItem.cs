/*
 * Provides two small holder classes for list controls. MyItem pairs a display key with a value,
 * and MySpItem pairs a patch name with its XML. Each ToString returns the first field, so a list
 * control displays that field while the other stays attached. MySpItem also derives a sequence
 * number from its name and a publish time from its XML on every read. Any parse failure falls back
 * to 0 or DateTime.MinValue.
 */
using System;
using System.Xml;    

namespace UFIDA.SolroVan.SearchAndDownSpLib
{
    /// <summary>
    /// 条目值的简单封装类,便于操作各类下拉条目集合控件
    /// </summary>
    public class MyItem
    {
        private string sKey;
        private string sValue;

        /// <summary>
        /// 条目文本值
        /// </summary>
        public string Key
        {
            get { return sKey; }
            set { sKey = value; }
        }

        /// <summary>
        /// 条目关键字
        /// </summary>
        public string Value
        {
            get { return sValue; }
            set { sValue = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MyItem(string key, string val)
        {
            sKey = key; sValue = val;
        }

        /// <summary>
        /// 重载格式化成字符串
        /// </summary>
        public override string ToString()
        {
            // List controls call ToString to draw an item, so only the key is shown while Value
            // stays attached.
            return sKey;
        }
    }
    
    /// <summary>
    /// 补丁条目值的简单封装类,便于操作各类下拉条目集合控件
    /// </summary>
    public class MySpItem
    {
        private string sName;
        private string sSpXml;

        /// <summary>
        /// 补丁名称
        /// </summary>
        public string Name
        {
            get { return sName; }
            set { sName = value; }
        }

        /// <summary>
        /// 补丁XML
        /// </summary>
        public string SpXml
        {
            get { return sSpXml; }
            set { sSpXml = value; }
        }
        /// <summary>
        /// Computed on each read from the third dash-separated field of Name; it is not stored.
        /// </summary>
        public int Sequence
        {
            get {
                int sequ = 0;
                
                try
                {
                   // For example, "X-100-7" splits into ["X","100","7"], which gives 7.
                   string[] subItems = Name.Split('-');
                   sequ = int.Parse(subItems[2]);
                }
                catch
                {
                    // A null name, fewer than three fields or a non-numeric third field all throw
                    // inside the try block, and the property yields 0.
                    sequ = 0;
                }
                return sequ;
            }
        }

        /// <summary>
        /// 补丁发布时间
        /// </summary>
        private DateTime _PublishTime = DateTime.MinValue;
        public DateTime PublishTime
        {
            // SpXml is parsed again on every read; nothing is cached.
            get {
                DateTime dtp = DateTime.MinValue  ;
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(sSpXml);
                    // Reads issuetime from the document's first child node. If that node is an XML
                    // declaration or lacks the attribute, the null access is caught and the result
                    // is MinValue.
                    XmlNode xn = xmlDoc.FirstChild;
                    dtp = DateTime.Parse(xn.Attributes["issuetime"].Value);
                }
                catch
                {
                    // Empty or malformed XML also ends here.
                    dtp = DateTime.MinValue; 
                }
                return dtp;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public MySpItem(string name, string spxml)
        {
            // SpXml is assigned through its property, which stores the value in the same field.
            sName = name; SpXml = spxml;
        }

        /// <summary>
        /// 重载格式化成字符串
        /// </summary>
        public override string ToString()
        {
            // The patch name is what list controls display.
            return sName;
        }
    }
}
