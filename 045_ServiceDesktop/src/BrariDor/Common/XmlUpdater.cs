/*
 * Brings an XML file up to the current application version by running a stylesheet stored beside
 * it (the file's path plus ".xslt"), then stamping its root with a Version attribute in a fixed
 * namespace. ISDVersion is read once from UpdateList.xml next to the entry assembly and cached in
 * a static field. UpdateXmlFile skips files already stamped with that version and transforms into
 * memory. It then saves over the original and deletes the stylesheet, so each stylesheet is
 * applied once. TestUpdate applies the same stylesheet but writes to a separate file and leaves
 * both inputs in place.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO;
using System.Reflection;

namespace BrariDor.Common
{
    public static class XmlUpdater
    {
        private const string ISD_NS = "http://www.peldavik.com/isd";

        /// <summary>
        /// Null until the first read of ISDVersion; after that the value is never reread while the
        /// process runs.
        /// </summary>
        private static string _isdVersion;

        public static string ISDVersion
        {
            get
            {
                if (_isdVersion == null)
                {
                    try
                    {
                        // Resolved against the entry assembly's folder rather than the current
                        // directory.
                        string ExeFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                        string UpdateList = Path.Combine(ExeFolder, "UpdateList.xml");
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(UpdateList);

                        // A missing node makes SelectSingleNode return null, so reading InnerText
                        // throws and the catch supplies the default.
                        _isdVersion = doc.SelectSingleNode("/AutoUpdater/Updater/SysVersion").InnerText;

                    }
                    catch
                    {
                        // The fallback is cached too, so a missing or broken list is not retried
                        // on later reads.
                        _isdVersion = "2.1.0.0";
                    }
                }

                return _isdVersion;
            }
        }

        public static bool UpdateXmlFile(string xmlPath)
        {
            try
            {
                if (!File.Exists(xmlPath))
                {
                    return false;
                }

                string xsltPath = xmlPath + ".xslt";
                if (!File.Exists(xsltPath))
                {
                    return false;
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(xmlPath);
                if (xmlDoc.DocumentElement == null)
                {
                    return false;
                }

                // A root without this namespaced attribute never equals the version, so unstamped
                // files are always transformed.
                string currentVersion = xmlDoc.DocumentElement.GetAttribute("Version", ISD_NS);
                // False here means "nothing done", the same value returned for every failure, so
                // callers cannot tell the two apart.
                if (currentVersion == ISDVersion)
                {
                    return false;
                }

                XslCompiledTransform xslt = new XslCompiledTransform();
                xslt.Load(xsltPath);

                StringBuilder sb = new StringBuilder();
                XmlWriterSettings xmlSettings = new XmlWriterSettings();
                xmlSettings.Indent = true;
                xmlSettings.OmitXmlDeclaration = true;
                xmlSettings.Encoding = Encoding.UTF8;
                // Transforming into memory leaves the original file and stylesheet untouched if
                // the transform throws.
                using (XmlWriter writer = XmlWriter.Create(sb, xmlSettings))
                {
                    xslt.Transform(xmlPath, writer);
                    writer.Flush();
                    writer.Close();
                }

                // The output is reparsed because a declaration written into a StringBuilder would
                // name UTF-16; it was omitted above, and a utf-8 declaration is inserted instead.
                XmlDocument targetDocument = new XmlDocument();
                targetDocument.XmlResolver = null;
                targetDocument.LoadXml(sb.ToString());

                XmlDeclaration dec = targetDocument.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
                targetDocument.InsertBefore(dec, targetDocument.DocumentElement);

                WriteISDVersion(targetDocument);
                targetDocument.Save(xmlPath);

                // Deleted only after a successful save; with the check on the stylesheet above,
                // later calls then return false.
                File.Delete(xsltPath);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Exceptions from here propagate to the caller, unlike in UpdateXmlFile.
        /// </summary>
        public static void TestUpdate(string xmlPath)
        {
            Convert(xmlPath, xmlPath + ".xslt", xmlPath + ".更新.xml");
        }

        private static void Convert(string inputXmlPath, string xsltPath, string outputXmlPath)
        {
            XslCompiledTransform xslt = new XslCompiledTransform();
            xslt.Load(xsltPath);

            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(outputXmlPath, xmlSettings))
            {
                xslt.Transform(inputXmlPath, writer);
                writer.Flush();
                writer.Close();
            }

            // Reopens the file just written to stamp it; the bool result is ignored.
            WriteISDVersion(outputXmlPath);
        }

        private static bool WriteISDVersion(string xmlPath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xmlPath);
                bool flag = WriteISDVersion(doc);
                doc.Save(xmlPath);
                return flag;
            }
            catch
            {
                return false;
            }
        }

        private static bool WriteISDVersion(XmlDocument doc)
        {
            try
            {
                XmlElement root = doc.DocumentElement;
                // A document without a root element leaves root null, so this throws and the
                // method returns false.
                root.SetAttribute("Version", ISD_NS, ISDVersion);
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
