/*
 * Maintains XML records of downloaded patch packs and of a pending download list on disk. New pack
 * entries are first appended to a temporary SpList file beside the other configuration files by
 * AddSpinfo. SaveSpInfo then merges them into the saved list at ConfigFiles.SpusSpInfo, dropping
 * entries whose package file is absent from the configured local folder and removing superseded
 * saved versions, before deleting the temporary file. Query and removal methods read the saved
 * list, GetDownloadSpList also reads the temporary one, and a separate DownList file records pack
 * names under SpName. Each public method other than the constructor catches all exceptions and
 * reports failure through its return value.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace UFIDA.SolroVan.CommonLib
{
    public class PackDownloadInfo
    {
        private readonly string _tempFilePath;
        private string StrTempFileName = "SpusSpInfo_temp.xml";

        public PackDownloadInfo()
        {
            // The temporary list lives in ConfigFiles.FolderPath under a fixed name, so every
            // instance works on the same file.
            _tempFilePath = Path.Combine(ConfigFiles.FolderPath, StrTempFileName);
        }

        public bool AddSpinfo(string spXml, string fileName)
        {
            try
            {                
                XmlDocument xmldoc = new XmlDocument();
                // The first call creates the file's skeleton, a declaration plus an empty SpList
                // root; later calls load it and append, so entries build up until SaveSpInfo or
                // DeleteTempSpInfo removes the file.
                if (File.Exists(_tempFilePath))
                {
                    xmldoc.Load(_tempFilePath);
                }
                else
                {
                    XmlNode node = xmldoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                    xmldoc.AppendChild(node);
                    XmlElement root = xmldoc.CreateElement("SpList");
                    xmldoc.AppendChild(root);
                }
                
                // 加入补丁到列表
                XmlNode nodeSpList = xmldoc.SelectSingleNode("SpList");
                XmlElement xe = xmldoc.CreateElement("SpInfo");
                XmlDocument xmltemp = new XmlDocument();
                xmltemp.LoadXml(spXml);
                // The first node of spXml is taken as the pack description: it receives a FileName
                // attribute with the given name, then all its attributes are copied onto the new
                // SpInfo element, because a node belonging to another XmlDocument can't be
                // appended directly.
                XmlNode xn = xmltemp.FirstChild;
                XmlAttribute xsp = xmltemp.CreateAttribute("FileName");
                xsp.Value = fileName;
                xn.Attributes.Append(xsp);
                foreach (XmlAttribute xa in xn.Attributes)
                {
                    xe.SetAttribute(xa.Name, xa.Value);
                }
                xmltemp = null;
                nodeSpList.AppendChild(xe);
                // The file is rewritten after every addition, so each entry is on disk even if
                // SaveSpInfo never runs.
                xmldoc.Save(_tempFilePath);
                xmldoc = null;
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool SaveSpInfo()
        {
            try
            {
                string strTemPath = _tempFilePath;
                string strPath = ConfigFiles.SpusSpInfo;

                XmlDocument xmldoc_temp = new XmlDocument();

                // With no pending entries there is nothing to merge, and the saved list is left
                // unchanged.
                if (!File.Exists(strTemPath))
                {
                    return false;
                }
                xmldoc_temp.Load(strTemPath);
                XmlNode nodeTemSpList = xmldoc_temp.SelectSingleNode("SpList");


                bool IsNeedRmoveSp = false;
                XmlDocument xmldoc = new XmlDocument();
                if (File.Exists(strPath))
                {
                    xmldoc.Load(strPath);
                    // Pruning older versions is only done when a saved list already existed.
                    IsNeedRmoveSp = true;
                }
                else
                {
                    XmlElement root = xmldoc.CreateElement("SpList");
                    XmlNode node = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);
                    xmldoc.AppendChild(node);
                    xmldoc.AppendChild(root);
                }

                XmlNode nodeSpList = xmldoc.SelectSingleNode("SpList");

                #region 保存有下载的补丁信息
                XmlDocument xdoc = new XmlDocument();

                xdoc.Load(ConfigFiles.SpusConfig);
                XmlElement xe;
                string host;
                xe = (XmlElement)xdoc.DocumentElement.SelectSingleNode("/configuration/csc/othersetting/localpath");
                // localpath is the folder where downloaded packages are expected; only the
                // file-name part of each FileName attribute is joined to it, so a stored full path
                // still resolves into this folder.
                host = xe.Attributes.GetNamedItem("value").Value.Trim();

                // Entries whose package is not on disk are dropped before older versions are
                // removed, so they never displace a saved record.
                ArrayList missingNodes = new ArrayList();
                foreach (XmlNode xn0 in nodeTemSpList.ChildNodes)
                {
                    if (!File.Exists(Path.Combine(host, Path.GetFileName(xn0.Attributes["FileName"].Value.Trim()))))
                    {
                        missingNodes.Add(xn0);
                    }
                }
                foreach (XmlNode xn0 in missingNodes)
                {
                    nodeTemSpList.RemoveChild(xn0);
                }

                if (IsNeedRmoveSp)
                {
                    DeleteOldVersionSP(xmldoc, xmldoc_temp);
                }

                // Attributes are copied into elements created by xmldoc, since nodes of
                // xmldoc_temp can't be appended to it; new entries go at the end of the saved
                // list.
                foreach (XmlNode xn1 in nodeTemSpList.ChildNodes)
                {
                    string fileName = Path.GetFileName(xn1.Attributes["FileName"].Value.Trim());
                    string packPath = Path.Combine(host, fileName);
                    if (!File.Exists(packPath))
                    {
                        continue;
                    }
                    XmlElement xe1 = xmldoc.CreateElement("SpInfo");
                    foreach (XmlAttribute xa in xn1.Attributes)
                    {
                        xe1.SetAttribute(xa.Name, xa.Value);
                    }
                    nodeSpList.AppendChild(xe1);
                }
                #endregion

                xmldoc.Save(strPath);
                xmldoc = null;
                xmldoc_temp = null;
                // The temporary list is deleted only after the merged list has been saved; if any
                // earlier step throws, the temp file stays and the method returns false.
                File.Delete(strTemPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Removes saved entries that a pending CP- entry with the same prefix and suffix
        /// supersedes. Names are split on '-': parts 0 and 1 form the prefix, part 4 the suffix,
        /// and parts 2 and 3 are compared as integers. Example with pending CP-P-12-5-77: saved
        /// CP-P-10-9-77 goes because 12 &gt;= 10, saved CP-P-15-3-77 goes because 5 &gt; 3, and
        /// saved CP-P-15-9-77 stays. Pending names not starting with CP- are skipped; a CP- name,
        /// or a matching saved name, with fewer than five parts or non-numeric parts throws, and
        /// SaveSpInfo then returns false.
        /// </summary>
        private void DeleteOldVersionSP(XmlDocument destDoc, XmlDocument sourceDoc)
        {
            XmlNode destNode = destDoc.SelectSingleNode("SpList");
            XmlNode sourceNode = sourceDoc.SelectSingleNode("SpList");
            ArrayList delteNodes = new ArrayList();
            foreach (XmlNode packNode in sourceNode.ChildNodes)
            {
                string speName = packNode.Attributes["spname"].Value.Trim();
                if (!speName.StartsWith("CP-"))
                {
                    continue;
                }
                string[] speNames = speName.Split('-');
                var sproductName = speNames[0] + "-" + speNames[1] + "-";
                var sKB = "-" + speNames[4];

                int si = int.Parse(speNames[2]);
                int sd = int.Parse(speNames[3]);
                foreach (XmlNode desPacknode in destNode.ChildNodes)
                {
                    string destSpName = desPacknode.Attributes["spname"].Value.Trim();
                    // The Contains check keeps a saved entry from being listed twice when several
                    // pending entries supersede it.
                    if (destSpName.StartsWith(sproductName) && destSpName.EndsWith(sKB) && !delteNodes.Contains(desPacknode))
                    {                        
                        string[] destSpNames = destSpName.Split('-');
                        if (si >= int.Parse(destSpNames[2])
                                || sd > int.Parse(destSpNames[3]))
                        {
                            delteNodes.Add(desPacknode);
                        }
                    }
                }
            }
            // Removal waits until both loops finish, because destNode.ChildNodes is being
            // enumerated and removing from it inside the loop would change that enumeration.
            if (delteNodes.Count > 0)
            {
                for (var i = 0; i<delteNodes.Count; i++)
                    destNode.RemoveChild((XmlNode)delteNodes[i]);
            }
        }

        public bool DeleteTempSpInfo()
        {
            try
            {
                // Returns true only when a temporary file existed and was deleted.
                if (File.Exists(_tempFilePath))
                {
                    File.Delete(_tempFilePath);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public XmlDocument GetDownSpXmlInfo()
        {
            try
            {
                // Returns the saved list as loaded, or null when the file is missing or can't be
                // parsed.
                string strPath = ConfigFiles.SpusSpInfo;
                if (!File.Exists(strPath))
                {
                    return null;
                }
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(strPath);
                return xmldoc;
            }
            catch
            {
                return null;
            }
        }

        public bool RemoveSpInfo(string strSpName)
        {
            try
            {
                string strPath = ConfigFiles.SpusSpInfo;
                if (!File.Exists(strPath))
                {
                    return false;
                }

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(strPath);

                XmlNode nodeSpList = xmldoc.SelectSingleNode("SpList");
                // The entry is found by its spname attribute; when nothing matches, xn is null,
                // RemoveChild fails, and the method returns false without saving.
                XmlNode xn = xmldoc.SelectSingleNode("/SpList/SpInfo[@spname='" + strSpName + "']");

                nodeSpList.RemoveChild(xn);
                xmldoc.Save(strPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public ArrayList GetDownloadSpList()
        {
            try
            {
                string strPath = ConfigFiles.SpusSpInfo;

                // The result lists saved names first, then pending names from the temporary file,
                // so a name present in both appears twice; neither file existing gives an empty
                // list, while any read error gives null.
                ArrayList lst = new ArrayList();
                if (File.Exists(strPath))
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.Load(strPath);
                    XmlNode mNode = xmldoc.SelectSingleNode("SpList");
                    if (mNode != null)
                    {
                        foreach (XmlNode xn in mNode.ChildNodes)
                        {
                            lst.Add(xn.Attributes["spname"].Value.Trim());
                        }
                    }
                }
                if (File.Exists(_tempFilePath))
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.Load(_tempFilePath);
                    XmlNode mNode = xmldoc.SelectSingleNode("SpList");
                    if (mNode != null)
                    {
                        foreach (XmlNode xn in mNode.ChildNodes)
                        {
                            lst.Add(xn.Attributes["spname"].Value.Trim());
                        }
                    }
                }

                return lst;
            }
            catch
            {
                return null;
            }
        }

        public int GetDownloadSpCount()
        {
            try
            {
                // Counts every child of SpList in the saved file only; a missing or unreadable
                // file ends in the catch and gives 0.
                string strPath = ConfigFiles.SpusSpInfo;
                int intCount = 0;
                if (!File.Exists(strPath))
                {
                    intCount = 0;
                }

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(strPath);
                XmlNode mNode = xmldoc.SelectSingleNode("SpList");
                if (mNode != null)
                {
                    intCount = mNode.ChildNodes.Count;
                }
                else
                {
                    intCount = 0;
                }
                return intCount;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 补丁名称是否已经在下载区列表里
        /// </summary>
        /// <param name="strSpName"></param>
        /// <returns></returns>
        public bool PackIsInDownLoadList(string strSpName)
        {
            try
            {
                bool IsInList = false;
                string strPath = ConfigFiles.SpusSpInfo;
                if (!File.Exists(strPath))
                {
                    IsInList = false;
                }

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(strPath);
                // Only the saved list is searched, not the pending temporary list; a missing file
                // or a failed load gives false.
                XmlNode mNode = xmldoc.SelectSingleNode("/SpList/SpInfo[@spname='" + strSpName + "']");
                if (mNode != null)
                {
                    IsInList = true;
                }
                else
                {
                    IsInList = false;
                }
                return IsInList;
            }
            catch
            {
                return false;
            }
        }

        public bool ClearUndownInfo()
        {
            try
            {
                string strPath = ConfigFiles.SpusDownList;
                XmlDocument xmldoc = new XmlDocument();
                if (File.Exists(strPath))
                {
                    xmldoc.Load(strPath);
                }
                else
                {
                    XmlNode node = xmldoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                    xmldoc.AppendChild(node);
                    XmlElement root = xmldoc.CreateElement("DownList");
                    xmldoc.AppendChild(root);
                }

                XmlNode nodeSpList = xmldoc.SelectSingleNode("DownList");
                // RemoveAll clears the DownList root's children and attributes; because the file
                // is created first when absent, afterwards it exists with an empty root.
                nodeSpList.RemoveAll();
                xmldoc.Save(strPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool SaveUnDownList(string strSpListInfo)
        {
            try
            {
                string strPath = ConfigFiles.SpusDownList;
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(strSpListInfo);

                XmlDocument xmldoc0 = new XmlDocument();
                if (File.Exists(strPath))
                {
                    xmldoc0.Load(strPath);
                }
                else
                {
                    XmlNode node = xmldoc0.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                    xmldoc0.AppendChild(node);
                    XmlElement root = xmldoc0.CreateElement("DownList");
                    xmldoc0.AppendChild(root);
                }

                XmlNode nodeSpList = xmldoc0.SelectSingleNode("DownList");
                // Each child of the first node of strSpListInfo must carry a spname attribute,
                // whose value is stored under the name SpName that RemoveSpInfoFromDownList
                // matches on; entries are appended, so saving the same list twice duplicates
                // names.
                foreach (XmlNode xn in xmldoc.FirstChild.ChildNodes)
                {
                    XmlElement xe = xmldoc0.CreateElement("SpInfo");
                    xe.SetAttribute("SpName", xn.Attributes["spname"].Value.Trim());
                    nodeSpList.AppendChild(xe);
                }

                xmldoc0.Save(strPath);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool RemoveSpInfoFromDownList(string spname)
        {
            try
            {
                string strPath = ConfigFiles.SpusDownList;
                XmlDocument xmldoc = new XmlDocument();

                // With no DownList file there is nothing to remove, so this counts as success; a
                // name that isn't present leaves the content unchanged, and the file is still
                // saved and true returned.
                if (!File.Exists(strPath))
                {
                    return true;
                }
                xmldoc.Load(strPath);
                XmlNode mNode = xmldoc.SelectSingleNode("DownList");
                XmlNode xn = xmldoc.SelectSingleNode("/DownList/SpInfo[@SpName='" + spname.Trim() + "']");
                if (xn != null)
                {
                    mNode.RemoveChild(xn);
                }
                xmldoc.Save(strPath);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
