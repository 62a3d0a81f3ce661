/*
 * BoundAccountData carries account binding fields plus a result message and success flag, and
 * converts itself to and from XML. ToXml writes a root element holding a Body with the four
 * account fields and a Head with Message and Sucess. Load parses any root and reads those same
 * children back through GetEleValue, so output of ToXml can be loaded again. Load returns null
 * when any step throws.
 */
using System.Xml.Linq;
namespace ServiceDesktop.AccountManagement
{
    public class BoundAccountData
    {
        /// <summary>
        /// Every element name, the root included, is qualified by this namespace. Load finds Body
        /// and Head only when they carry it, so XML with unqualified names yields an object with
        /// all defaults.
        /// </summary>
        public static readonly XNamespace NS = "http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service";

        private string _ISDPassword;

        public string ISDPassword
        {
            get
            {
                return this._ISDPassword;
            }
            set
            {
                this._ISDPassword = value;
            }
        }

        private string _ISDUserName;

        public string ISDUserName
        {
            get
            {
                return this._ISDUserName;
            }
            set
            {
                this._ISDUserName = value;
            }
        }

        private string _ServiceSing;

        public string ServiceSing
        {
            get
            {
                return this._ServiceSing;
            }
            set
            {
                this._ServiceSing = value;
            }
        }

        private string _U8UserID;

        public string U8UserID
        {
            get
            {
                return this._U8UserID;
            }
            set
            {
                this._U8UserID = value;
            }
        }

        private string _Message;

        public string Message
        {
            get
            {
                return this._Message;
            }
            set
            {
                this._Message = value;
            }
        }

        private bool _Sucess;

        /// <summary>
        /// The property name doubles as the XML element name in both Load and ToXml, so the
        /// spelling must match on both sides.
        /// </summary>
        public bool Sucess
        {
            get
            {
                return this._Sucess;
            }
            set
            {
                this._Sucess = value;
            }
        }

        /// <summary>
        /// XML转回对象
        /// </summary>
        public static BoundAccountData Load(string xml)
        {
            try
            {
                // Parse throws on malformed or empty text, and the catch turns that into a null
                // return, so callers must check for null.
                XElement element = XElement.Parse(xml);
                var p = new BoundAccountData();
                // Only direct children of the root are searched. A missing Body leaves the four
                // account properties null.
                var body = element.Element(NS + "Body");
                if (body != null)
                {
                    p.ISDPassword = body.GetEleValue(NS + "ISDPassword");
                    p.ISDUserName = body.GetEleValue(NS + "ISDUserName");
                    p.ServiceSing = body.GetEleValue(NS + "ServiceSing");
                    p.U8UserID = body.GetEleValue(NS + "U8UserID");
                }
                var head = element.Element(NS + "Head");
                if (head != null)
                {
                    p.Message = head.GetEleValue(NS + "Message");
                    string temp = head.GetEleValue(NS + "Sucess");
                    // Lowering first makes "True" and "TRUE" both give true. A missing element or
                    // any other text gives false.
                    p.Sucess = temp != null && temp.ToLower() == "true";
                }
                return p;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 转成XML
        /// </summary>
        public string ToXml()
        {
            // Null strings are written as empty elements, so reloading gives empty strings rather
            // than null. bool.ToString gives "True", which is lowered to "true" to match Load.
            return new XDocument(
new XElement(NS + "BoundAccountData",
new XElement(NS + "Body",
new XElement(NS + "ISDPassword", ISDPassword ?? ""),
new XElement(NS + "ISDUserName", ISDUserName ?? ""),
new XElement(NS + "ServiceSing", ServiceSing ?? ""),
new XElement(NS + "U8UserID", U8UserID ?? "")),
new XElement(NS + "Head",
new XElement(NS + "Message", Message ?? ""),
new XElement(NS + "Sucess", Sucess.ToString().ToLower())))).ToString();
        }

        public override string ToString()
        {
            return this.ToXml();
        }
    }
}
