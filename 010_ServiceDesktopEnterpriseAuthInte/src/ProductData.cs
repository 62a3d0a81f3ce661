/*
 * Holds seven string values, each written as an XML attribute on a root element named Product. It
 * can copy itself by serializing to memory and reading the result back.
 */
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace ServiceDesktop.EnterpriseAuth.Interface
{
    [XmlRoot("Product", IsNullable = false)]
    public class ProductData
    {
        private string m_EnterpriseName;
        private string m_EnterpriseId;
        private string m_USBKey;
        private string m_ServiceCode;
        private string m_ProductCode;
        private string m_ProductName;
        private string m_ProductVersion;
        private string m_Email;
        private string m_BarCodeKey;
         

        [XmlAttribute]
        public string BarCodeKey
        {
            get { return m_BarCodeKey; }
            set { m_BarCodeKey = value; }
        }

        [XmlAttribute]
        public string ProductVersion
        {
            get { return m_ProductVersion; }
            set { m_ProductVersion = value; }
        }

        [XmlAttribute]
        public string ProductCode
        {
            get { return m_ProductCode; }
            set { m_ProductCode = value; }
        }

        [XmlAttribute]
        public string ServiceCode
        {
            get { return m_ServiceCode; }
            set { m_ServiceCode = value; }
        }

        [XmlAttribute]
        public string USBKey
        {
            get { return m_USBKey; }
            set { m_USBKey = value; }
        }

        [XmlAttribute]
        public string EnterpriseId
        {
            get { return m_EnterpriseId; }
            set { m_EnterpriseId = value; }
        }

        [XmlAttribute]
        public string EnterpriseName
        {
            get { return m_EnterpriseName; }
            set { m_EnterpriseName = value; }
        }

        /// <summary>
        /// The copy is built by writing every public XML-attribute property to an in-memory stream
        /// and reading it back, so the result shares no reference with this instance; fields
        /// without a public property are not carried over.
        /// </summary>
        public ProductData SerializeClone()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ProductData));

        
            MemoryStream memStream = new MemoryStream();
            serializer.Serialize(memStream, this);

            // Serialize leaves the stream at its end; rewinding lets Deserialize read the XML just
            // written instead of reading nothing.
            memStream.Position = 0;

            ProductData cloneData = (ProductData)serializer.Deserialize(memStream);

            return cloneData;

        }
    }
}
