/*
 * Finds registry keys under HKLM SOFTWARE\Selsaro\WF for the installed u8 product. Both methods
 * read marjorversion and minorversion from the u8 setupinfo element in SolroVanInfo, look up the
 * matching setupcode in UfProductInfo, map some codes to V8.700 and open the key named by the
 * code. They differ in that mapping and in whether the SPINFO subkey is opened. Any failure is
 * rethrown as a plain Exception tagged with the method name, keeping only the original message.
 */
namespace UFIDA.SolroVan.CommonLib
{
    using Microsoft.Win32;
    using System;
    using System.Xml;

    public class RegOperator
    {
        public RegistryKey GetLocationOfSpInfo()
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(ConfigFiles.SolroVanInfo);
                // Throws if the element or either attribute is missing, and the catch turns that
                // into the tagged exception.
                XmlElement element = (XmlElement) document.DocumentElement.SelectSingleNode("/userinfotoken/selsaro[@name='u8']/setupinfo");
                string str = element.Attributes.GetNamedItem("marjorversion").Value.Trim();
                string str2 = element.Attributes.GetNamedItem("minorversion").Value.Trim();
                document = null;
                XmlDocument document2 = new XmlDocument();
                document2.Load(ConfigFiles.UfProductInfo);
                // The version values are placed unescaped inside quoted XPath literals, so a value
                // containing an apostrophe makes the query invalid and it throws.
                XmlElement element2 = (XmlElement) document2.DocumentElement.SelectSingleNode("/ufproductinfo/product[@value='" + str + "']/version[@value='" + str2 + "']");
                string str3 = "";
                if (element2 != null)
                {
                    str3 = element2.Attributes.GetNamedItem("setupcode").Value.Trim();
                }
                // Drops the leading letter and compares the rest as a number. V10.100 gives 10.1,
                // which is above 8.7, so V8.700 is used, while V8.600 stays as it is. With no
                // matching version, str3 is empty and Substring throws.
                double d = Convert.ToDouble(str3.Substring(1, str3.Length - 1));
                if (d > 8.7)
                {
                    str3 = "V8.700";
                }
                RegistryKey localMachine = Registry.LocalMachine;
                // OpenSubKey returns null, not an exception, when the key is absent.
                return localMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\" + str3 + @"\SPINFO");
            }
            catch (Exception exception)
            {
                throw new Exception("[regoperator] - GetLocationOfSpInfo() catch exception ->" + exception.Message);
            }
        }

        public RegistryKey GetRegLocation()
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(ConfigFiles.SolroVanInfo);
                XmlElement element = (XmlElement) document.DocumentElement.SelectSingleNode("/userinfotoken/selsaro[@name='u8']/setupinfo");
                string str = element.Attributes.GetNamedItem("marjorversion").Value.Trim();
                string str2 = element.Attributes.GetNamedItem("minorversion").Value.Trim();
                document = null;
                XmlDocument document2 = new XmlDocument();
                document2.Load(ConfigFiles.UfProductInfo);
                XmlElement element2 = (XmlElement) document2.DocumentElement.SelectSingleNode("/ufproductinfo/product[@value='" + str + "']/version[@value='" + str2 + "']");
                string str3 = "";
                if (element2 != null)
                {
                    str3 = element2.Attributes.GetNamedItem("setupcode").Value.Trim();
                }
                // Only these six codes are mapped; any other code, including one above 8.7 that is
                // not listed here, is used unchanged.
                if (((((str3 == "V8.710") || (str3 == "V8.720")) || (str3 == "V8.900")) || ((str3 == "V10.000") || (str3 == "V10.100"))) || (str3 == "V11.000"))
                {
                    str3 = "V8.700";
                }
                RegistryKey localMachine = Registry.LocalMachine;
                return localMachine.OpenSubKey(@"SOFTWARE\Selsaro\WF\" + str3);
            }
            catch (Exception exception)
            {
                throw new Exception("[regoperator] - GetRegLocation() catch exception ->->" + exception.Message);
            }
        }
    }
}
