namespace BrariDor.Common
{
    using System;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using System.Xml.Xsl;

    public static class XmlUpdater
    {
        private const string ISD_NS = "http://www.peldavik.com/isd";
        /// <summary>
        /// Cached result of ISDVersion; null means it has not been read yet.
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
                        string directoryName = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                        string path = System.IO.Path.Combine(directoryName, "UpdateList.xml");
                        XmlDocument document = new XmlDocument();
                        document.Load(path);
                        _isdVersion = document.SelectSingleNode("/AutoUpdater/Updater/SysVersion").InnerText;
                    }
                    catch
                    {
                        // Any failure falls back to this value, which is then cached like a read
                        // one. Failures include a missing UpdateList.xml, a missing SysVersion
                        // node (SelectSingleNode returns null) or no entry assembly.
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
                if (!System.IO.File.Exists(xmlPath))
                    return false;

                string xsltPath = xmlPath + ".xslt";
                if (!System.IO.File.Exists(xsltPath))
                    return false;

                XmlDocument targetCfg = new XmlDocument();
                targetCfg.Load(xmlPath);

                if (targetCfg.DocumentElement == null)
                    return false;

                // GetAttribute returns an empty string when the attribute is absent. A root
                // already stamped with the current version counts as migrated, so the file is left
                // as is.
                string s = targetCfg.DocumentElement.GetAttribute("Version", ISD_NS);
                if (s == ISDVersion) return false;

                XslCompiledTransform xslt = new XslCompiledTransform();
                xslt.Load(xsltPath);
                StringBuilder sb = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                // The writer targets a StringBuilder and would declare utf-16, so its declaration
                // is dropped here. A utf-8 declaration is inserted after reparsing, and Save then
                // follows it.
                settings.OmitXmlDeclaration = true;
                settings.Encoding = Encoding.UTF8;

                using (XmlWriter writer = XmlWriter.Create(sb, settings))
                {
                    xslt.Transform(xmlPath, writer);
                    writer.Flush();
                    writer.Close();
                }
                XmlDocument xmlContent = new XmlDocument();
                xmlContent.LoadXml(sb.ToString());

                var xmlDeclaration = xmlContent.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
                xmlContent.InsertBefore(xmlDeclaration, xmlContent.DocumentElement);

                WriteISDVersion(xmlContent);
                xmlContent.Save(xmlPath);

                // Deleting the stylesheet means the transform runs only once. If the delete fails
                // after the save, the catch returns false even though the file was already
                // rewritten.
                System.IO.File.Delete(xsltPath);
                return true;
            }
            catch { return false; }
        }

        public static void TestUpdate(string xmlPath)
        {
            Convert(xmlPath, xmlPath + ".xslt", xmlPath + ".更新.xml");
        }

        /// <summary>
        /// Writes the transform to outputXmlPath, then reopens that file to add the version stamp;
        /// a failed stamp is ignored.
        /// </summary>
        static void Convert(string inputXmlPath, string xsltPath, string outputXmlPath)
        {
            XslCompiledTransform xslt = new XslCompiledTransform();
            xslt.Load(xsltPath);
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(outputXmlPath, settings))
            {
                xslt.Transform(inputXmlPath, writer);
                writer.Flush();
                writer.Close();
            }
            WriteISDVersion(outputXmlPath);
        }

        private static bool WriteISDVersion(string xmlPath)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(xmlPath);
                bool ret = WriteISDVersion(document);
                document.Save(xmlPath);
                return ret;
            }
            catch { return false; }
        }
        /// <summary>
        /// Adds or replaces the namespaced Version attribute on the root; a document without a root
        /// throws inside and returns false.
        /// </summary>
        private static bool WriteISDVersion(XmlDocument doc)
        {
            try
            {
                XmlElement e = doc.DocumentElement;
                e.SetAttribute("Version", ISD_NS, ISDVersion);
                return true;
            }
            catch { return false; }
        }
    }
}
