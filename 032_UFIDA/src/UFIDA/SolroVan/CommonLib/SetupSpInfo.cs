/*
 * Records installed patches in the XML file at ConfigFiles.SpusSetupInfo and reads back a patch's
 * publish description. SaveSetupInfo appends one setupspinfo element per call, with the
 * descriptive values as attributes and the publish description as the element's text.
 * GetPublishDesc finds an element by its spname attribute and returns that text.
 */
using System;
using System.IO;
using System.Xml;

namespace UFIDA.SolroVan.CommonLib
{
    public class SetupSpInfo
    {
        public SetupSpInfo()
        {

        }

        public bool SaveSetupInfo(string name, string product, string version, string issuetime, string language, string modules, string spType, string installtype, string publishDesc, string setupTime, string relySp)
        {
            string strPath = ConfigFiles.SpusSetupInfo;
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // On the first save the file is created with a UTF-8 declaration and an empty
                // SetupSpList root; later saves load and extend it.
                if (File.Exists(strPath))
                {
                    xmldoc.Load(strPath);
                }
                else
                {
                    XmlNode node = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);
                    xmldoc.AppendChild(node);
                    XmlNode mNode = xmldoc.CreateElement("SetupSpList");
                    xmldoc.AppendChild(mNode);
                }


                XmlNode nodespLst = xmldoc.SelectSingleNode("SetupSpList");
                XmlElement xe = xmldoc.CreateElement("setupspinfo");

                xe.SetAttribute("spname", name);
                xe.SetAttribute("product", product);
                xe.SetAttribute("version", version);
                xe.SetAttribute("issuetime", issuetime);
                xe.SetAttribute("language", language);
                xe.SetAttribute("modules", modules);
                xe.SetAttribute("sptype", spType);
                xe.SetAttribute("installtype", installtype);
                xe.SetAttribute("setuptime", setupTime);
                xe.SetAttribute("relySp", relySp);
                xe.InnerText = publishDesc;

                // Nothing checks for an existing entry with the same spname, so repeated saves add
                // further elements, and GetPublishDesc then returns the text of the first one in
                // document order.
                nodespLst.AppendChild(xe);

                xmldoc.Save(strPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取补丁发布说明
        /// </summary>
        /// <param name="strSpName"></param>
        /// <returns></returns>
        public string GetPublishDesc(string strSpName)
        {
            try
            {
                string strPath = ConfigFiles.SpusSetupInfo;
                if (!File.Exists(strPath))
                {
                    // An empty string stands for a missing file, an unknown name and any read
                    // error alike.
                    return "";
                }
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(strPath);

                XmlNode xn = xmldoc.SelectSingleNode("/SetupSpList/setupspinfo[@spname='" + strSpName.Trim() + "']");

                if (xn != null)
                {
                    return xn.InnerText.Trim();
                }
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }

    }
}
