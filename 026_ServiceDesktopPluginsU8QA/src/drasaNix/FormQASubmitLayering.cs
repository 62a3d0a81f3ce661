/*
 * Backs a question-submission page shown in a WebBrowser: its public methods fill lookup lists
 * from local XML files, prefill contact and product fields, upload attachments, load an existing
 * question and submit a new one. Lookups and prefills return plain strings at once. Question
 * loading, uploads and the switch to the query tab run on background threads, then marshal back to
 * the browser's thread and call the page script functions LoadQYCallback and AttachFilesCallback.
 * Every method shares the Hashtable passed at construction, many of whose values are decoded with
 * the shared DES key on each use. Submit validates the input, then sends it either through
 * ysUtility or to the SubmitLayeringService, chosen by the table's isadmin flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using ServiceDesktop.Utils;
using ServiceDesktop.Infrastructure;
using System.Xml;
using ServiceDesktop.Controls;
using Newtonsoft.Json;
using System.Web;
using System.Threading;
using System.Text.RegularExpressions;
using DrasaNix;
using System.Security.Cryptography;

namespace ServiceDesktop.Plugins.U8QA.drasaNix
{
	/// <summary>
	/// ComVisible exposes the public members to COM clients, which is what lets script in a hosted
	/// page reach them when the form serves as the browser's scripting object.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
    public class FormQASubmitLayering : System.Windows.Forms.Form
	{

		private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Values passed in by the caller and read by key: username, usertel, usermail, customer,
        /// dbtype, u8version, fieldID, moduleID, servercode, operatorid, dogid, versiondetail,
        /// question, source and isadmin. Most are DES-decoded when read; question and source are
        /// used as stored, and isadmin is unboxed as a bool.
        /// </summary>
        private Hashtable _ht = null;
        /// <summary>
        /// Browser whose document receives the callback script calls. Its thread is the one that
        /// every callback marshals onto before touching the document.
        /// </summary>
        private WebBrowser _wb = null;

        /// <summary>
        /// Tab host that GoQuery drives; it is used only from the browser's thread.
        /// </summary>
        private U8QAView _view;

        public FormQASubmitLayering()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs before the shared
        /// state is stored.
        /// </summary>
        public FormQASubmitLayering(Hashtable ht, WebBrowser wb, U8QAView view)
            : this()
        {
            _ht = ht;
            _wb = wb;
            _view = view;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FormQASubmit";
        }

        /// <summary>
        /// Flattens the Dic children of the root element into one string: value and text are joined
        /// by {#}, and entries are joined by {##}. Two entries (a, A) and (b, B) give
        /// "a{#}A{##}b{#}B", the same format that GetAttachementParams and GetFilesData split.
        /// </summary>
        private string GetXmlData(string filePath)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(filePath);
                // Only direct children of the root named Dic are taken; deeper Dic elements are
                // ignored.
                XmlNodeList nodeList = xmldoc.DocumentElement.SelectNodes("Dic");
                if (nodeList != null && nodeList.Count > 0)
                {
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        if (i > 0)
                        {
                            sb.Append("{##}");
                        }
                        // Each Dic must have DicValue and DicText children; if one is missing, the
                        // null result throws and the whole list comes back as "".
                        sb.Append(nodeList[i].SelectSingleNode("DicValue").InnerText);
                        sb.Append("{#}");
                        sb.Append(nodeList[i].SelectSingleNode("DicText").InnerText);
                    }
                }
            }
            catch (Exception e)
            {
                ISDLogger.Write2Log("从文件加载数据出错", e.Message);
                // Any load or parse error discards the partial text, so the caller gets "" rather
                // than a truncated list.
                return "";
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns at once; the question details arrive later through LoadQYCallback on the page,
        /// one field per call.
        /// </summary>
        public void LoadQY(string qid)
        {
            Thread th = new Thread(new ParameterizedThreadStart(DoLoadQY));
            th.IsBackground = true;
            // ParameterizedThreadStart accepts a single object, so the id travels wrapped in a
            // one-element array and is unwrapped in DoLoadQY.
            th.Start(new string[] { qid });
        }

        /// <summary>
        /// Runs on a background thread. It posts a GetQuestionDetail request with a 5000 timeout,
        /// then pushes each field of a successful reply to the page in a fixed order: version,
        /// field, module, database type, title, description, then one call per attachment.
        /// </summary>
        private void DoLoadQY(object para)
        {
            // Without a browser there is nowhere to deliver results, so nothing is requested.
            if (_wb != null)
            {
                try
                {
                    string[] qids = para as string[];
                    string qid = qids[0];

                    string qurl = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetQuestionDetail";

                    // The id is placed into the XML text as given, without escaping.
                    string qpara = string.Format("<GetQuestionDetailRequestData xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\" \r\nxmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"><Body>\r\n<QuestionNumber>{0}</QuestionNumber>\r\n</Body></GetQuestionDetailRequestData>", qid);
                    string re = DrasaNix.Utility.PostRequest(qurl, qpara, 5000);

                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        // Removing the namespace declarations and the nil attributes lets the
                        // unprefixed XPath queries below match the elements.
                        doc.LoadXml(re.Replace("xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"", "").Replace("xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"", "").Replace("i:nil=\"true\"", ""));
                    }
                    catch
                    {
                        // A reply that is not XML is rethrown with the raw reply as its message,
                        // so the catch below shows it to the user.
                        throw new Exception(re);
                    }

                    XmlNode success = doc.SelectSingleNode("GetQuestionDetailResponseData/Head/Success");
                    // The Success flag is compared case-insensitively; a missing Head/Success node
                    // counts as failure.
                    if (success != null && (success.InnerText.ToLower() == "true"))
                    {
                        // A missing element makes InnerText throw; the catch below then reports
                        // it, and any fields already sent to the page stay filled.
                        string version = doc.SelectSingleNode("GetQuestionDetailResponseData/Body/Question/Version").InnerText;
                        DoLoadQYCallback(new object[] { "{VRS}", version, null });

                        string field = doc.SelectSingleNode("GetQuestionDetailResponseData/Body/Question/Field").InnerText;
                        DoLoadQYCallback(new object[] { "{FLD}", field, null });

                        string module = doc.SelectSingleNode("GetQuestionDetailResponseData/Body/Question/Module").InnerText;
                        DoLoadQYCallback(new object[] { "{MDL}", module, null });

                        string dbtype = doc.SelectSingleNode("GetQuestionDetailResponseData/Body/Question/DbType").InnerText;
                        DoLoadQYCallback(new object[] { "{DBT}", dbtype, null });

                        string title = doc.SelectSingleNode("GetQuestionDetailResponseData/Body/Question/Title").InnerText;
                        DoLoadQYCallback(new object[] { "{TTL}", title, null });

                        string body = doc.SelectSingleNode("GetQuestionDetailResponseData/Body/Question/Description").InnerText;
                        DoLoadQYCallback(new object[] { "{DSC}", body, null });

                        // Each attachment gives one {ATT} call carrying file code and file name; a
                        // question with no attachments gives none.
                        XmlNodeList atts = doc.SelectNodes("GetQuestionDetailResponseData/Body/Question/Attachments/Attachment");
                        foreach (XmlNode xn in atts)
                        {
                            string filecode = xn.SelectSingleNode("FileCode").InnerText;
                            string filename = xn.SelectSingleNode("FileName").InnerText;
                            DoLoadQYCallback(new object[] { "{ATT}", filecode, filename });
                        }

                    }
                    else
                    {
                        string message = doc.SelectSingleNode("GetQuestionDetailResponseData/Head/Message").InnerText;
                        MessageBoxEx.Show("问题提交用友失败。" + message);
                        ISDLogger.Write2Log("问题提交用友失败。", message);
                    }


                }
                catch (Exception e)
                {
                    MessageBoxEx.Show("问题提交用友失败。" + e.Message);
                    ISDLogger.Write2Log("问题提交用友失败。", e.Message);
                }

            }
        }

        /// <summary>
        /// Forwards a three-element array (tag, value, extra) to the page script function
        /// LoadQYCallback. When called off the UI thread, it re-enters itself through Invoke on the
        /// browser.
        /// </summary>
        private void DoLoadQYCallback(object para)
        {
            if (!_wb.InvokeRequired)
            {
                object[] objs = para as object[];
                _wb.Document.InvokeScript("LoadQYCallback", objs);
            }
            else
            {
                Action<object> ac = DoLoadQYCallback;
                // Invoke blocks the worker thread until the script call finishes, so fields reach
                // the page in the order DoLoadQY sends them.
                _wb.Invoke(ac, new object[] { para });
            }
        }

        public string LoadVersions()
        {
            // Returns the product version list in the {#}/{##} format, or "" if the file cannot be
            // read.
            return GetXmlData(Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "ProductVersion.xml"));
        }

        public string LoadDbTypes()
        {
            return GetXmlData(Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "DataSourceList.xml"));
        }

        /// <summary>
        /// Reads the field list for one version from the folder "U8_" plus the version. For version
        /// 1001 the path is data\U8_1001\ProductLine.xml.
        /// </summary>
        public string LoadFields(string version)
        {
            string filePath = Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "U8_" + version, "ProductLine.xml");
            // The version comes from the caller, so a value such as "..\..\x" would resolve
            // outside the data folder; such paths return "" without reading.
            if (!IsInDataFolder(filePath))
            {
                return "";
            }
            return GetXmlData(filePath);
        }

        /// <summary>
        /// Same as LoadFields, but the file name also embeds the field, as in ProductModule_ plus
        /// the field plus .xml.
        /// </summary>
        public string LoadModules(string version, string field)
        {
            string filePath = Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "U8_" + version, "ProductModule_" + field + ".xml");
            if (!IsInDataFolder(filePath))
            {
                return "";
            }
            return GetXmlData(filePath);
        }

        /// <summary>
        /// Resolves both paths to absolute form and accepts the file only if it lies beneath the
        /// plugin's data folder.
        /// </summary>
        private static bool IsInDataFolder(string filePath)
        {
            try
            {
                string baseDir = Path.GetFullPath(Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data"));
                // The trailing separator stops a sibling folder such as "data2" from passing the
                // prefix test against "data".
                if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseDir += Path.DirectorySeparatorChar;
                }
                string fullPath = Path.GetFullPath(filePath);
                // The prefix test ignores case.
                return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // GetFullPath throws on malformed paths; these are treated as outside the folder.
                return false;
            }
        }

        
        /// <summary>
        /// Prefill lookup, also used by the next methods: a non-empty saved user setting wins, then
        /// the DES-decoded table value, else "".
        /// </summary>
        public string LoadUserName()
        {
            if (!string.IsNullOrEmpty(DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "username")))
            {
                return DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "username");
            }
            else if (_ht["username"] != null)
            {
                return DESService.DESDeCode(_ht["username"].ToString(), DESService.DES_Key);
            }
            return "";
        }
        public string LoadUserTel()
        {
            if (!string.IsNullOrEmpty(DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "usertel")))
            {
                return DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "usertel");
            }
            else if (_ht["usertel"] != null)
            {
                return DESService.DESDeCode(_ht["usertel"].ToString(), DESService.DES_Key);
            }
            return "";
        }
        /// <summary>
        /// The saved setting is named useremail, while the table key is usermail, the same key
        /// DoUpload decodes.
        /// </summary>
        public string LoadUserEmail()
        {
            if (!string.IsNullOrEmpty(DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "useremail")))
            {
                return DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "useremail");
            }
            else if (_ht["usermail"] != null)
            {
                return DESService.DESDeCode(_ht["usermail"].ToString(), DESService.DES_Key);
            }
            return "";
        }
        public string LoadCustomerName()
        {
            if (!string.IsNullOrEmpty(DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "customer")))
            {
                return DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "customer");
            }
            else if (_ht["customer"] != null)
            {
                return DESService.DESDeCode(_ht["customer"].ToString(), DESService.DES_Key);
            }
            return "";
        }
        /// <summary>
        /// Unlike the saved setting, which is returned as stored, the table value is decoded and
        /// then passed through MapDBType.
        /// </summary>
        public string LoadDBType()
        {
            if (!string.IsNullOrEmpty(DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "dbtype")))
            {
                return DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "dbtype");
            }
            else if (_ht["dbtype"] != null)
            {
                string mdbtype = DESService.DESDeCode(_ht["dbtype"].ToString(), DESService.DES_Key);
                // Uppercasing lets a decoded "sql_server_2008" match the "SQL_SERVER_2008" case.
                return MapDBType(mdbtype.ToUpper());
            }
            return "";
        }

        /// <summary>
        /// Translates an uppercase database type name into the code the form uses. Any name not
        /// listed, including "", maps to "".
        /// </summary>
        public string MapDBType(string dbtype)
        {
            switch (dbtype)
            {
                case "SQL_SERVER_2008":
                    return "009020";
                case "SQL_SERVER_2000":
                    return "009018";
                case "SQL_SERVER_2005":
                    return "009019";
                case "SQL_SERVER_2012":
                    return "009021";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Translates a version name into a four-digit code: "U8V10.100" returns "1001" and
        /// "U8V8.720" returns "0702". Unlisted names return "".
        /// </summary>
        public string MapU8Version(string version)
        {
            switch (version)
            {
                case "U8V11.100":
                    return "1101";
                case "U8V11.000":
                    return "1100";
                case "U8V10.100":
                    return "1001";
                case "U8V10.000":
                    return "1000";
                case "U8V9.000":
                    return "0900";
                case "U8V8.720":
                    return "0702";
                case "U8V8.710":
                    return "0701";
                case "U8V8.700":
                    return "0700";
                case "U8V8.610":
                    return "0601";
                case "U8V8.600":
                    return "0600";
                default:
                    return "";
            }
        }

        public string LoadU8Version()
        {
            if (!string.IsNullOrEmpty(DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "version")))
            {
                return DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "version");
            }
            else if (_ht["u8version"] != null)
            {
                string muversion = DESService.DESDeCode(_ht["u8version"].ToString(), DESService.DES_Key);
                // The decoded version is uppercased first, so "u8v11.000" maps to "1100".
                return MapU8Version(muversion.ToUpper());

            }
            return "";
        }

        /// <summary>
        /// The question text is returned as stored, without DES decoding.
        /// </summary>
        public string LoadQuestion()
        {
            if (_ht["question"] != null)
            {
                return _ht["question"].ToString();
            }
            return "";
        }

        /// <summary>
        /// Reads the same question key as LoadQuestion, so both return the same text.
        /// </summary>
        public string LoadTitle()
        {
            if (_ht["question"] != null)
            {
                return _ht["question"].ToString();
            }
            return "";
        }

        public string LoadProductField()
        {
            if (!string.IsNullOrEmpty(DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "field")))
            {
                return DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "field");
            }
            else if (_ht["fieldID"] != null)
            {
                // The table value is trimmed before decoding; the decoded result is returned
                // without mapping.
                string field = DESService.DESDeCode(_ht["fieldID"].ToString().Trim(), DESService.DES_Key);
                return field;
            }
            return "";
        }

        public string LoadProductModule()
        {
            if (!string.IsNullOrEmpty(DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "module")))
            {
                return DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "module");
            }
            else if (_ht["moduleID"] != null)
            {
                string module = DESService.DESDeCode(_ht["moduleID"].ToString().Trim(), DESService.DES_Key);
                return module;
            }
            return "";
        }

        /// <summary>
        /// Returns at once; the tab switch happens on the browser's thread.
        /// </summary>
        public void GoQuery()
        {
            Thread th = new Thread(DoGoQuery);
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// When not yet on the browser's thread, re-invokes itself through Invoke. There it loads
        /// and selects tab 1 of the view and logs any error.
        /// </summary>
        private void DoGoQuery()
        {
            if (!_wb.InvokeRequired)
            {
                try
                {
                    _view.InitTabUrl(1);
                    _view.SelectTab(1);
                }
                catch (Exception ex)
                {
                    ISDLogger.Write2Log("跳转到在线问答服务进程查询出错", ex.Message);
                }
            }
            else
            {
                Action ac = DoGoQuery;
                _wb.Invoke(ac);
            }
        }

        /// <summary>
        /// The dialog is shown on the calling thread and blocks it. Only the transfer runs in the
        /// background.
        /// </summary>
        public void Upload()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = true;
            ofd.Filter = "所有|*.txt;*.doc;*.docx;*.xls;*.xlsx;*.ppt;*.pptx;*.rar;*.jpg;*.gif|文本文档|*.txt|Word文档|*.doc;*.docx|Excel文档|*.xls;*.xlsx|PowerPoint文档|*.ppt;*.pptx|压缩文件|*.rar|图片|*.jpg;*.gif";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                if (ofd.FileNames != null && ofd.FileNames.Length > 0)
                {

                    Thread th = new Thread(new ParameterizedThreadStart(DoUpload));
                    th.IsBackground = true;
                    // The chosen paths are passed as the thread's single object argument.
                    th.Start(ofd.FileNames);
                }
            }
        }

        /// <summary>
        /// Sends {STA} to the page, uploads each file in turn and sends {DAT} for each success,
        /// then always sends {END}. The page can therefore bracket a batch even when every file
        /// fails.
        /// </summary>
        private void DoUpload(object para)
        {
            string[] fileNames = para as string[];
            DoUploadCallback(new object[] { "{STA}", null, null, null });
            for (int i = 0; i < fileNames.Length; i++)
            {
                try
                {
                    // The mail address is decoded again for every file; if the key is missing,
                    // each file fails in turn and is logged.
                    string usermail = DESService.DESDeCode(_ht["usermail"].ToString(), DESService.DES_Key);
                    string isdsystemid = "916";
                    string re = PostFile.UpLoadFile(fileNames[i], usermail, isdsystemid);

                    // The reply must be JSON for UpLoadFileInfo; a null result skips the {DAT}
                    // call for that file.
                    UpLoadFileInfo info = JsonConvert.DeserializeObject<UpLoadFileInfo>(re);
                    if (info != null)
                    {
                        // The fourth element is the display label, such as "report.doc(12K)", with
                        // the size formatted by FormatFileSize.
                        DoUploadCallback(new object[] { "{DAT}", info.FileCode, info.FileName, string.Format("{0}({1})", info.FileName, FormatFileSize(info.FileSize)) });
                    }

                }
                catch (Exception ex)
                {
                    // A MissingMethodException also gets a user message about the framework
                    // requirement; every error is logged, and the loop continues with the next
                    // file.
                    if (ex is MissingMethodException)
                    {
                        MessageBoxEx.Show("上传文件需要安装.Net Framework 3.5SP1包。");
                    }
                    ISDLogger.Write2Log("上传文件出错", ex.Message);
                }
            }
            DoUploadCallback(new object[] { "{END}", null, null, null });
        }

        /// <summary>
        /// Same marshalling as DoLoadQYCallback, but the four-element array goes to
        /// AttachFilesCallback.
        /// </summary>
        private void DoUploadCallback(object para)
        {
            if (!_wb.InvokeRequired)
            {
                object[] objs = para as object[];
                _wb.Document.InvokeScript("AttachFilesCallback", objs);
            }
            else
            {
                Action<object> ac = DoUploadCallback;
                _wb.Invoke(ac, new object[] { para });
            }
        }

        /// <summary>
        /// A missing isadmin key (null unboxing) or a non-bool value both yield false instead of an
        /// exception.
        /// </summary>
        public bool IsAdmin()
        {
            try
            {
				return (bool)_ht["isadmin"];
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns "ok" on success and "" otherwise. Validation messages and most failures are
        /// shown to the user here, so the page only needs to test for "ok".
        /// </summary>
        public string Submit(string version, string title, string field, string module, string dbtype, string username, string usertel, string useremail,
            string customer, string discription, string attachement, string qnumber="")
        {
            try
            {
                // CheckParams has already shown the reason when it rejects the input.
                if (!CheckParams(version, title, field, module, dbtype, username, usertel, useremail, discription))
                {
                    return "";
                }

                // The entered values are stored before sending, so they persist even if the
                // submission then fails.
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "version", version);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "field", field);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "module", module);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "dbtype", dbtype);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "username", username);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "usertel", usertel);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "useremail", useremail);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "customer", customer);

                // CRLF line breaks become <br/> tags before either submission path uses the
                // description.
                discription = discription.Replace("\r\n", "<br/>");

                // A direct cast, unlike IsAdmin: a missing flag throws and ends in the catch at
                // the bottom.
                if ((bool)_ht["isadmin"])
                {
                    List<Dictionary<string, string>> files = GetFilesData(attachement);

                    Dictionary<string, string> paras = GetParasData(version, title, field, module, dbtype, username, usertel, useremail, customer, discription);

                    string re = ysUtility.SendRequest(3, paras, files);
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(re);
                    XmlNode node = doc.SelectSingleNode("message/header/statusID");
                    // Only status 043001 counts as accepted; any other status shows errorMessage
                    // and returns "".
                    if (!string.IsNullOrEmpty(node.InnerText) && node.InnerText == "043001")
                    {
                        //如果绑定了U8QA问题则调用直接绑定问题的接口
                        if (!string.IsNullOrEmpty(qnumber))
                        {
                            string ysqid = doc.SelectSingleNode("message/body/bodyContent/drasaNixQuestionCode").InnerText;
                            try
                            {
                                string qurl = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/SubmitPeldavik";
                                string qpara = string.Format("<SubmitPeldavikRequestData xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"  xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"><Body>\r\n<QNumber>{0}</QNumber>\r\n<YSQID>{1}</YSQID>\r\n</Body></SubmitPeldavikRequestData>", qnumber, ysqid);
                                string re1 = DrasaNix.Utility.PostRequest(qurl, qpara, 5000);

                                XmlDocument doc1 = new XmlDocument();
                                try
                                {
                                    doc1.LoadXml(re1.Replace("xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"", "").Replace("xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"", "").Replace("i:nil=\"true\"", ""));
                                }
                                catch
                                {
                                    throw new Exception(re1);
                                }

                                XmlNode success = doc1.SelectSingleNode("SubmitPeldavikResponseData/Head/Success");
                                if (success != null && (success.InnerText.ToLower() == "true"))
                                {
                                }
                                else
                                {
									XmlNode message = doc1.SelectSingleNode("SubmitPeldavikResponseData/Head/Message");
                                    // A binding failure is logged only. The submission itself has
                                    // already been accepted, so the method still returns "ok".
                                    ISDLogger.Write2Log("问题转用友绑定失败。", message.InnerText);
                                }

                            }
                            catch (Exception ex)
                            {
                                ISDLogger.Write2Log("问题转用友绑定失败。", ex.Message);
                            }
                        }

                        return "ok";
                    }
                    else
                    {
                        XmlNode message = doc.SelectSingleNode("message/header/errorMessage");
                        MessageBoxEx.Show("您的问题提交失败。" + message.InnerText);
                        return "";
                    }

                }
                else
                {
                    // Non-admin path: posts one SubmitQuestion XML document with attachments
                    // embedded, and reports only success or "".
                    string qurl = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/SubmitQuestion";

                    string atts = GetAttachementParams(attachement);
                    // Free-text values are HTML-encoded to keep the XML well formed, while the
                    // coded values (dbtype, field, module, version) are inserted as given. Source
                    // uses index 13 but sits between ServiceSign and SubmitterID, and is "" when
                    // the table has no source.
                    string qpara = string.Format("<SubmitQuestionRequestData xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\" \r\nxmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"><Body>\r\n<Question>\r\n<Attachments>{0}</Attachments>\r\n<Contacts>{1}</Contacts>\r\n<CustomerName>{2}</CustomerName>\r\n<DbType>{3}</DbType>\r\n<Description>{4}</Description>\r\n<Email>{5}</Email>\r\n<Field>{6}</Field>\r\n<Module>{7}</Module>\r\n<ServiceSign>{8}</ServiceSign>\r\n<Source>{13}</Source>\r\n<SubmitterID>{9}</SubmitterID>\r\n<Telephone>{10}</Telephone>\r\n<Title>{11}</Title>\r\n<Version>{12}</Version>\r\n</Question>\r\n</Body></SubmitQuestionRequestData>",
                        atts, HttpUtility.HtmlEncode(username), HttpUtility.HtmlEncode(customer), dbtype, HttpUtility.HtmlEncode(discription), HttpUtility.HtmlEncode(useremail), field, module, EncryptHelper.DESDecryptOfGB2312((string)_ht["servercode"], DESService.DES_Key), EncryptHelper.DESDecryptOfGB2312((string)_ht["operatorid"], DESService.DES_Key), HttpUtility.HtmlEncode(usertel), HttpUtility.HtmlEncode(title), version, (_ht["source"] != null ? _ht["source"] : ""));
                    string re = DrasaNix.Utility.PostRequest(qurl, qpara, 5000);

                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        doc.LoadXml(re.Replace("xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"", "").Replace("xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"", "").Replace("i:nil=\"true\"", ""));
                    }
                    catch
                    {
                        throw new Exception(re);
                    }

                    XmlNode success = doc.SelectSingleNode("SubmitQuestionResponseData/Head/Success");
                    if (success != null && (success.InnerText.ToLower() == "true"))
                    {
                        return "ok";
                    }
                    else
                    {
                        // A reply without Success true returns "" with no message, unlike the
                        // admin path.
                        return "";
                    }

                }

            }
            catch (Exception ex)
            {
                // Any exception, including a non-XML reply rethrown above, is logged and shown,
                // and yields "".
                ISDLogger.Write2Log("问题提交", ex.Message);
                MessageBoxEx.Show("您的问题提交失败：" + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Turns "c1{#}n1{##}c2{#}n2" into one Attachment element per pair with an empty FileInfo.
        /// Pieces that do not split into exactly two parts are skipped, so "" yields "".
        /// </summary>
        private string GetAttachementParams(string attachement)
        {
            StringBuilder sb = new StringBuilder();
            if (attachement != null)
            {
                string[] firstAtts = attachement.Split(new string[] { "{##}" }, StringSplitOptions.None);
                if (firstAtts.Length > 0)
                {
                    foreach (string att in firstAtts)
                    {
                        string[] secAtts = att.Split(new string[] { "{#}" }, StringSplitOptions.None);
                        if (secAtts.Length == 2)
                        {
                            sb.AppendFormat("<Attachment>\r\n<FileCode>{0}</FileCode>\r\n<FileInfo>{1}</FileInfo>\r\n<FileName>{2}</FileName>\r\n</Attachment>", HttpUtility.HtmlEncode(secAtts[0]), "", HttpUtility.HtmlEncode(secAtts[1]));
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Checks the fields in the order of the form, shows the first problem and stops. Emptiness
        /// is judged after trimming; the length limits are checked last, on the untrimmed text.
        /// </summary>
        private bool CheckParams(string version, string title, string field, string module, string dbtype, string username, string usertel, string useremail, string discription)
        {
            if (title == null || string.IsNullOrEmpty(title.Trim()))
            {
                MessageBoxEx.Show("请输入[问题标题]！");
                return false;
            }
            if (version == null || string.IsNullOrEmpty(version.Trim()))
            {
                MessageBoxEx.Show("请选择[产品版本]！");
                return false;
            }
            if (field == null || string.IsNullOrEmpty(field.Trim()))
            {
                MessageBoxEx.Show("请选择[产品领域]！");
                return false;
            }
            if (module == null || string.IsNullOrEmpty(module.Trim()))
            {
                MessageBoxEx.Show("请选择[产品模块]！");
                return false;
            }
            if (dbtype == null || string.IsNullOrEmpty(dbtype.Trim()))
            {
                MessageBoxEx.Show("请选择[数据库类型]！");
                return false;
            }
            if (username == null || string.IsNullOrEmpty(username.Trim()))
            {
                MessageBoxEx.Show("请输入[联系人]！");
                return false;
            }
            if (usertel == null || string.IsNullOrEmpty(usertel.Trim()))
            {
                MessageBoxEx.Show("请输入[联系电话]！");
                return false;
            }
            else
            {
                // Accepts 11 digits, or 4 digits, a hyphen and 7 digits, or 3 digits, a hyphen and
                // 8 digits. "0755-1234567" and "010-12345678" pass; "010 12345678" fails.
                string p = @"(^\d{11}$)|(^\d{4}\-\d{7}$)|(^\d{3}\-\d{8}$)";
                if (!Regex.IsMatch(usertel.Trim(), p))
                {
                    MessageBoxEx.Show("[联系电话]格式不正确！");
                    return false;
                }
            }
            if (useremail == null || string.IsNullOrEmpty(useremail.Trim()))
            {
                MessageBoxEx.Show("请输入[电子邮箱]！");
                return false;
            }
            else
            {
                string p = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
                if (!Regex.IsMatch(useremail.Trim(), p))
                {
                    MessageBoxEx.Show("[电子邮箱]格式不正确！");
                    return false;
                }
            }
            if (discription == null || string.IsNullOrEmpty(discription.Trim()))
            {
                MessageBoxEx.Show("请输入[问题描述]！");
                return false;
            }
            // Title may be at most 50 characters and description at most 4000, counted as typed,
            // before the <br/> replacement in Submit.
            if (title.Length > 50)
            {
                MessageBoxEx.Show("[问题标题]内容长度大于" + 50 + "，请重新输入！");
                return false;
            }
            if (discription.Length > 4000)
            {
                MessageBoxEx.Show("[问题描述]内容长度大于" + 4000 + "，请重新输入！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses the same {#}/{##} format as GetAttachementParams, but builds one dictionary per
        /// valid pair: fileCode, name and a download address formed from the file code.
        /// </summary>
        private List<Dictionary<string, string>> GetFilesData(string attachement)
        {
            List<Dictionary<string, string>> files = new List<Dictionary<string, string>>();
            if (attachement != null)
            {
                string[] firstAtts = attachement.Split(new string[] { "{##}" }, StringSplitOptions.None);
                if (firstAtts.Length > 0)
                {
                    foreach (string att in firstAtts)
                    {
                        string[] secAtts = att.Split(new string[] { "{#}" }, StringSplitOptions.None);
                        if (secAtts.Length == 2)
                        {
                            Dictionary<string, string> file = new Dictionary<string, string>();
                            file.Add("fileCode", secAtts[0]);
                            file.Add("name", secAtts[1]);
                            file.Add("url", "http://fileservice.example/FileServices/downloadfile.aspx?filecode=" + secAtts[0]);
                            files.Add(file);
                        }
                    }
                }
            }
            return files;
        }

        /// <summary>
        /// Builds the field set for ysUtility.SendRequest. The table's servercode is decoded once
        /// for each of three fields, and the submitter's name, telephone and user id come from the
        /// table while the contact fields come from the form.
        /// </summary>
        private Dictionary<string, string> GetParasData(string version, string title, string field, string module, string dbtype, string username, string usertel, string useremail,
            string customer, string discription)
        {
            Dictionary<string, string> paras = new Dictionary<string, string>();
            paras.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            // The dogid value is decoded with DES and then RSA-encrypted by RSAHelper.
            paras.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));
            paras.Add("debitsObjectId", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            paras.Add("externalSystemsCode", "916");
            paras.Add("externalSystemsName", "ISD");
            paras.Add("questionServiceCode", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            // A fresh GUID is used per call, so repeated submissions never share an external code.
            paras.Add("externalQuestionCode", Guid.NewGuid().ToString());
            paras.Add("questionTitle", title);//问题标题
            string versiondetail = DESService.DESDeCode(_ht["versiondetail"].ToString(), DESService.DES_Key);
            // When version details exist, they precede the description, separated by a dashed
            // line; otherwise the description stands alone.
            string versiondetailtemp = string.IsNullOrEmpty(versiondetail) ? string.Empty : versiondetail + "\n\r---------------------------------------------------\n\r";
            paras.Add("questionDescription", versiondetailtemp + discription);//问题描述
            paras.Add("urgentDegreeID", "004001");//紧急程度
            paras.Add("questionPropertyID", "005001");//问题属性
            paras.Add("dbTypeID", dbtype);//数据库类型
            paras.Add("productLineId", "002");//产品线
            paras.Add("productVersionID", version);//产品版本
            paras.Add("fieldID", field);//产品领域
            paras.Add("moduleID", module);//产品模块
            paras.Add("submitterTypeID", "041001");//提交人类型
            paras.Add("submitterName", DESService.DESDeCode(_ht["username"].ToString(), DESService.DES_Key));//提交人名称
            // An empty decoded telephone becomes "0", the same fallback used for the contact
            // telephone below.
            paras.Add("submitterTel", string.IsNullOrEmpty(DESService.DESDeCode(_ht["usertel"].ToString(), DESService.DES_Key)) ? "0" : DESService.DESDeCode(_ht["usertel"].ToString(), DESService.DES_Key));//提交人电话
            paras.Add("submitterEmail", useremail);//提交人email
            paras.Add("submitterUserId", DESService.DESDeCode(_ht["operatorid"].ToString(), DESService.DES_Key));//提交人用户id
            paras.Add("contacterName", username);//联系人姓名
            paras.Add("contacterTel", string.IsNullOrEmpty(usertel) ? "0" : usertel);//联系人电话
            paras.Add("contacterEmail", useremail);//联系人email
            paras.Add("debitsObjectTypeId", "040001");//服务对象类型
            paras.Add("receiptTypeID", "010001");//接入方式
            // Uses the local time with hours not zero-padded, because the format uses H rather
            // than HH.
            paras.Add("submitTime", string.Format("{0:yyyy-MM-dd H:mm:ss}", DateTime.Now));//提交时间
            return paras;
        }
		
		/// <summary>
		/// Uses integer division: 500 gives "0K", 1536 gives "1K", and 3145728 gives "3M". Sizes
		/// below 1024 always read "0K".
		/// </summary>
		private string FormatFileSize(string fileSize)
        {
            // A non-numeric size throws here; DoUpload's catch then logs it, and no {DAT} call is
            // made for that file.
            int num = int.Parse(fileSize);
            if (num < 1024)
            {
                return "0K";
            }
            else if ((num / 1024) < 1024)
            {
                return (num / 1024).ToString() + "K";
            }
            else
            {
                return (num / (1024 * 1024)).ToString() + "M";
            }
        }

	}
}
