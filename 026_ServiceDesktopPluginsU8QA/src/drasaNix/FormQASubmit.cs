/*
 * Backs a question-submission page hosted in a WebBrowser; the class is COM-visible, and its
 * public methods return strings or perform actions for that page. Lookup lists are read from XML
 * files under the plugin's data folder and flattened into "{#}"/"{##}"-delimited strings. Default
 * field values come first from the user config file and otherwise from the Hashtable passed to the
 * constructor, whose entries are decoded with DESService. Upload and GoQuery start background
 * threads that marshal back to the browser's thread through _wb.Invoke before touching the page or
 * the view. Submit validates the fields, writes them to iSDUserConfig.xml, builds request
 * parameters and attachment entries, and sends them with ysUtility.SendRequest.
 */
using Newtonsoft.Json;
using ServiceDesktop.Controls;
using ServiceDesktop.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DrasaNix;

namespace ServiceDesktop.Plugins.U8QA.drasaNix
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class FormQASubmit : Form
    {
        /// <summary>
        /// Set only by the three-argument constructor; the parameterless one leaves all three null,
        /// and most public methods dereference them.
        /// </summary>
        private U8QAView _view;
        private Hashtable _ht = null;
        private WebBrowser _wb = null;
        public FormQASubmit()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        public FormQASubmit(Hashtable ht, WebBrowser wb, U8QAView view) : this()
        {
            _ht = ht;
            _wb = wb;
            _view = view;
        }

        /// <summary>
        /// Reads every "Dic" child of the root and joins each DicValue and DicText pair with "{#}",
        /// separating records with "{##}". For example, two nodes (V1,T1) and (V2,T2) give
        /// "V1{#}T1{##}V2{#}T2". No Dic nodes yields "", and any exception (missing file, bad XML,
        /// a Dic without DicValue or DicText) is logged and also yields "".
        /// </summary>
        private string GetXmlData(string filePath)
        {
            StringBuilder stb = new StringBuilder();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                xmlDoc.Load(filePath);
                XmlNodeList dicNodeList = xmlDoc.DocumentElement.SelectNodes("Dic");

                if (dicNodeList != null && dicNodeList.Count > 0)
                {
                    for (int i = 0; i < dicNodeList.Count; i++)
                    {
                        // The separator goes only between records, so there is no leading or
                        // trailing "{##}".
                        if (i > 0)
                        {
                            stb.Append("{##}");
                        }

                        stb.Append(dicNodeList[i].SelectSingleNode("DicValue").InnerText);
                        stb.Append("{#}");
                        stb.Append(dicNodeList[i].SelectSingleNode("DicText").InnerText);
                    }
                }
            }
            catch (Exception ex)
            {
                ISDLogger.Write2Log("从文件加载数据出错", ex.Message);
                return "";
            }

            return stb.ToString();
        }

        public string LoadVersions()
        {
            return GetXmlData(Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "ProductVersion.xml"));
        }

        public string LoadDbTypes()
        {
            return GetXmlData(Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "DataSourceList.xml"));
        }

        public string LoadFields(string version)
        {
            // The version becomes part of the folder name, e.g. version "1101" reads
            // data\U8_1101\ProductLine.xml under the plugin folder.
            return GetXmlData(Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "U8_" + version, "ProductLine.xml"));
        }

        public string LoadModules(string version, string field)
        {
            // The module list is per version folder and per field, e.g. ProductModule_{field}.xml
            // inside U8_{version}.
            return GetXmlData(Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "U8_" + version, "ProductModule_" + field + ".xml"));
        }

        public string LoadUserName()
        {
            // A non-empty config value wins. Otherwise the Hashtable entry is decoded, and if both
            // are missing the result is "". The same pattern is repeated by the other Load methods
            // below.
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

        public string LoadDBType()
        {
            if (!string.IsNullOrEmpty(DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "dbtype")))
            {
                return DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "dbtype");
            }
            else if (_ht["dbtype"] != null)
            {
                string dbtype = DESService.DESDeCode(_ht["dbtype"].ToString(), DESService.DES_Key);

                // Only the Hashtable value is upper-cased and mapped to a code; a value from the
                // config file is returned unchanged, since Submit stores the already mapped code
                // there.
                return MapDBType(dbtype.ToUpper());
            }

            return "";
        }

        /// <summary>
        /// Exact, case-sensitive match, e.g. "SQL_SERVER_2008" gives "009020"; any other name gives
        /// "".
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
                    break;
            }

            return "";
        }

        /// <summary>
        /// Exact match against the upper-cased input, e.g. "U8V11.100" gives "1101"; unlisted
        /// versions give "".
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
                    break;
            }

            return "";
        }

        public string LoadU8Version()
        {
            if (!string.IsNullOrEmpty(DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "version")))
            {
                return DataHelper.GetAppSetting(PathConfig.iSDUserConfig, "version");
            }
            // Behaves like an else-if, because the config branch above has already returned.
            if (_ht["u8version"] != null)
            {
                string version = DESService.DESDeCode(_ht["u8version"].ToString(), DESService.DES_Key);

                return MapU8Version(version.ToUpper());
            }

            return "";
        }

        public string LoadQuestion()
        {
            // The question is returned as stored in the Hashtable, without the decoding used for
            // the other keys.
            if (_ht["question"] != null)
            {
                return _ht["question"].ToString();
            }

            return "";
        }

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
                // The stored string is trimmed before decoding, unlike the user fields above.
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

        public void GoQuery()
        {
            // DoGoQuery runs on a background thread but immediately marshals itself back to the
            // browser's thread.
            Thread thread = new Thread(DoGoQuery);
            thread.IsBackground = true;
            thread.Start();
        }

        private void DoGoQuery()
        {
            // On the worker thread InvokeRequired is true, so the method re-enters itself through
            // Invoke on the UI thread. There it initialises tab 1's URL before selecting it, and
            // any exception is logged rather than rethrown.
            if (!_wb.InvokeRequired)
            {
                try
                {
                    _view.InitTabUrl(1);
                    _view.SelectTab(1);
                }
                catch(Exception ex)
                {
                    ISDLogger.Write2Log("跳转到在线问答服务进程查询出错", ex.Message);
                }
            }
            else
            {
                System.Action auto = new System.Action(DoGoQuery);
                // Invoke blocks the worker thread until the UI-thread call finishes.
                _wb.Invoke(auto);
            }
        }

        public void Upload()
        {
            try
            {
                // The dialog runs on the calling thread; only the chosen file names are handed to
                // the background upload.
                OpenFileDialog dialog = new OpenFileDialog();

                dialog.Multiselect = true;
                dialog.Filter = "所有|*.txt;*.doc;*.docx;*.xls;*.xlsx;*.ppt;*.pptx;*.rar;*.jpg;*.gif|文本文档|*.txt|Word文档|*.doc;*.docx|Excel文档|*.xls;*.xlsx|PowerPoint文档|*.ppt;*.pptx|压缩文件|*.rar|图片|*.jpg;*.gif";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (dialog.FileNames != null && dialog.FileNames.Length > 0)
                    {
                        Thread thread = new Thread(DoUpload);
                        thread.IsBackground = true;
                        thread.Start(dialog.FileNames);
                    }
                }
            }
            catch (Exception ex)
            {
                ISDLogger.Write2Log("上传文件选择文件过程中出错", ex.Message);
            }
        }

        /// <summary>
        /// Reports progress to the page through DoUploadCallback: one "{STA}" call first, then one
        /// "{DAT}" call per successfully uploaded file, and one "{END}" call after the loop. A
        /// failing file is logged and skipped, so the page still gets "{END}".
        /// </summary>
        private void DoUpload(object para)
        {
            string[] filenames = (string[])para;

            object[] callbackPara = new object[] { "{STA}", null, null, null };
            DoUploadCallback(callbackPara);

            for (int i = 0; i < filenames.Length; i++)
            {
                try
                {
                    ISDLogger.Write2Log("正在上传文件: ", filenames[i]);

                    // The upload account name is taken from the decoded "usermail" Hashtable
                    // entry.
                    string userName = DESService.DESDeCode(_ht["usermail"].ToString(), DESService.DES_Key);
                    string systemCode = "916";

                    string result = PostFile.UpLoadFile(filenames[i], userName, systemCode);

                    // The response is JSON; if it deserialises to null, no "{DAT}" call is made
                    // for that file.
                    UpLoadFileInfo fileInfo = JsonConvert.DeserializeObject<UpLoadFileInfo>(result);

                    if (fileInfo != null)
                    {
                        // The fourth element is the display text, e.g. name "a.txt" with size
                        // "2048" gives "a.txt(2K)".
                        callbackPara = new object[] { "{DAT}", fileInfo.FileCode, fileInfo.FileName, string.Format("{0}({1})", fileInfo.FileName, FormatFileSize(fileInfo.FileSize)) };
                        DoUploadCallback(callbackPara);
                    }
                }
                catch (Exception ex)
                {
                    // A MissingMethodException additionally shows a message box before being
                    // logged like any other failure.
                    if (ex is MissingMethodException)
                    {
                        MessageBoxEx.Show("上传文件需要安装.Net Framework 3.5SP1包。");
                    }

                    ISDLogger.Write2Log("上传文件出错", ex.Message);
                }
            }

            callbackPara = new object[] { "{END}", null, null, null };
            DoUploadCallback(callbackPara);
        }

        /// <summary>
        /// Passes the four-element array as the arguments of the page's AttachFilesCallback script
        /// function, marshalling to the browser's thread first when called from the upload thread.
        /// </summary>
        private void DoUploadCallback(object para)
        {
            try
            {
                if (!_wb.InvokeRequired)
                {
                    object[] args = (object[])para;

                    _wb.Document.InvokeScript("AttachFilesCallback", args);
                }
                else
                {
                    System.Action<object> back = new System.Action<object>(DoUploadCallback);

                    // The array is wrapped in another object[] so Invoke passes it as the single
                    // para argument instead of spreading its elements.
                    _wb.Invoke(back, new object[] { para });
                }
            }
            catch (Exception ex)
            {
                ISDLogger.Write2Log("上传文件CallBack出错", ex.Message);
            }
        }

        /// <summary>
        /// Returns "ok" only when the reply's statusID is "043001". Every other outcome returns ""
        /// after a message box has been shown, either by CheckParams, by the error branch below, or
        /// by the catch block.
        /// </summary>
        public string Submit(string version, string title, string field, string module, string dbtype, string username, string usertel, string useremail, string customer, string discription, string attachement)
        {
            try
            {
                ISDLogger.Write2Log("Submit", "demo提交问题开始");

                if (!CheckParams(version, title, field, module, dbtype, username, usertel, useremail, discription))
                {
                    return "";
                }

                // The validated values are saved before sending, so they are stored even if the
                // request then fails.
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "version", version);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "field", field);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "module", module);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "dbtype", dbtype);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "username", username);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "usertel", usertel);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "useremail", useremail);
                DataHelper.SetAppSetting(Path.Combine(Application.StartupPath, "iSDUserConfig.xml"), "customer", customer);

                // The attachment string uses the "code{#}name{##}code{#}name" format built from
                // the "{DAT}" callbacks.
                List<Dictionary<string, string>> files = GetFilesData(attachement);

                Dictionary<string, string> paras = GetParasData(version, title, field, module, dbtype, username, usertel, useremail, customer, discription);

                ISDLogger.Write2Log("Submit", "ys提交问题开始");
                string rtnxml = ysUtility.SendRequest(3, paras, files);
                ISDLogger.Write2Log("Submit", "ys提交问题结束");

                XmlDocument xmldoc = new XmlDocument();

                xmldoc.LoadXml(rtnxml);

                XmlNode statusIdNode = xmldoc.SelectSingleNode("message/header/statusID");

                ISDLogger.Write2Log("Submit", "demo提交问题结束");

                // On any other status, the server's errorMessage text is shown to the user.
                if (!string.IsNullOrEmpty(statusIdNode.InnerText) && statusIdNode.InnerText == "043001")
                {
                    return "ok";
                }
                else
                {
                    XmlNode errorMessageNode = xmldoc.SelectSingleNode("message/header/errorMessage");

                    MessageBoxEx.Show("您的问题提交失败。" + errorMessageNode.InnerText);
                    
                    return "";
                }
            }
            catch (Exception ex)
            {
                ISDLogger.Write2Log("问题提交", ex.Message);

                MessageBoxEx.Show("您的问题提交失败：" + ex.Message);

                return "";
            }
        }

        /// <summary>
        /// Checks run in order (title, version, field, module, db type, contact, phone, email,
        /// description, then lengths), and only the first failure is reported. Customer is not
        /// checked. Presence checks trim the input, but the length limits apply to the untrimmed
        /// text.
        /// </summary>
        private bool CheckParams(string version, string title, string field, string module, string dbtype, string username, 
            string usertel, string useremail, string discription)
        {
            if (title == null || string.IsNullOrEmpty(title.Trim()))
            {
                MessageBoxEx.Show("请输入[问题标题]！");
                return false;
            }
            else if (version == null || string.IsNullOrEmpty(version.Trim()))
            {
                MessageBoxEx.Show("请选择[产品版本]！");
                return false;
            }
            else if (field == null || string.IsNullOrEmpty(field.Trim()))
            {
                MessageBoxEx.Show("请选择[产品领域]！");
                return false;
            }
            else if (module == null || string.IsNullOrEmpty(module.Trim()))
            {
                MessageBoxEx.Show("请选择[产品模块]！");
                return false;
            }
            else if (dbtype == null || string.IsNullOrEmpty(dbtype.Trim()))
            {
                MessageBoxEx.Show("请选择[数据库类型]！");
                return false;
            }
            else if (username == null || string.IsNullOrEmpty(username.Trim()))
            {
                MessageBoxEx.Show("请输入[联系人]！");
                return false;
            }
            else if (usertel == null || string.IsNullOrEmpty(usertel.Trim()))
            {
                MessageBoxEx.Show("请输入[联系电话]！");
                return false;
            }
            else
            {
                // Accepts 11 digits, 4 digits plus a hyphen plus 7 digits, or 3 digits plus a
                // hyphen plus 8 digits, e.g. "13800001111", "0101-1234567" or "010-12345678".
                string pattern = @"(^\d{11}$)|(^\d{4}\-\d{7}$)|(^\d{3}\-\d{8}$)";

                if (!Regex.IsMatch(usertel.Trim(), pattern))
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
                string pattern = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";

                if (!Regex.IsMatch(useremail.Trim(), pattern))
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

            // The limits are 50 characters for the title and 4000 for the description.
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
        /// Splits on "{##}" and then "{#}"; only pieces with exactly two parts become entries
        /// holding fileCode, name and a download url built from the code. For example,
        /// "C1{#}a.txt{##}C2{#}b.jpg" gives two entries, while null or "" gives an empty list.
        /// </summary>
        private List<Dictionary<string, string>> GetFilesData(string attachement)
        {
            List<Dictionary<string, string>> files = new List<Dictionary<string, string>>();

            if (attachement != null)
            {
                string[] files1 = attachement.Split(new string[] { "{##}" }, StringSplitOptions.None);

                if (files1.Length > 0)
                {
                    foreach (var item in files1)
                    {
                        string[] files2 = item.Split(new string[] { "{#}" }, StringSplitOptions.None);

                        if (files2.Length == 2)
                        {
                            Dictionary<string, string> file = new Dictionary<string, string>();

                            file.Add("fileCode", files2[0]);
                            file.Add("name", files2[1]);
                            file.Add("url", "http://files.support.example/FileServices/downloadfile.aspx?filecode=" + files2[0]);

                            files.Add(file);
                        }
                    }
                }
            }

            return files;
        }
        
        /// <summary>
        /// Mixes form input with decoded Hashtable values: submitter fields come from the
        /// Hashtable, and contacter fields come from the form. Each call generates a fresh GUID for
        /// externalQuestionCode and stamps submitTime with local time.
        /// </summary>
        private Dictionary<string, string> GetParasData(string version, string title, string field, string module, string dbtype, string username, 
            string usertel, string useremail, string customer, string discription)
        {
            Dictionary<string, string> paras = new Dictionary<string, string>();

            paras.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            paras.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));
            paras.Add("debitsObjectId", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            paras.Add("externalSystemsCode", "916");
            paras.Add("externalSystemsName", "ISD");
            paras.Add("questionServiceCode", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            paras.Add("externalQuestionCode", Guid.NewGuid().ToString());
            paras.Add("questionTitle",title );
            string versiondetail = DESService.DESDeCode(_ht["versiondetail"].ToString(), DESService.DES_Key);
            // A non-empty version detail is prepended to the description, followed by a separator
            // line.
            string versiondetail2 = string.IsNullOrEmpty(versiondetail) ? string.Empty : versiondetail + "\n\r---------------------------------------------------\n\r";
            paras.Add("questionDescription", versiondetail2 + discription);
            paras.Add("urgentDegreeID", "004001");
            paras.Add("questionPropertyID", "005001");
            paras.Add("dbTypeID", dbtype);
            paras.Add("productLineId", "002");
            paras.Add("productVersionID", version);
            paras.Add("fieldID", field);
            paras.Add("moduleID", module);
            paras.Add("submitterTypeID", "041001");
            paras.Add("submitterName", DESService.DESDeCode(_ht["username"].ToString(), DESService.DES_Key));
            // An empty decoded phone is sent as "0", as is an empty contact phone below.
            paras.Add("submitterTel", string.IsNullOrEmpty(DESService.DESDeCode(_ht["usertel"].ToString(), DESService.DES_Key)) ? "0" : DESService.DESDeCode(_ht["usertel"].ToString(), DESService.DES_Key));
            paras.Add("submitterEmail", useremail);
            paras.Add("submitterUserId", DESService.DESDeCode(_ht["operatorid"].ToString(), DESService.DES_Key));
            paras.Add("contacterName", username);
            paras.Add("contacterTel", string.IsNullOrEmpty(usertel) ? "0" : usertel);
            paras.Add("contacterEmail", useremail);
            paras.Add("debitsObjectTypeId", "040001");
            paras.Add("receiptTypeID", "010001");
            paras.Add("submitTime", string.Format("{0:yyyy-MM-dd H:mm:ss}", DateTime.Now));

            return paras;
        }

        /// <summary>
        /// Uses truncating integer division: 500 gives "0K", 1536 gives "1K", and 3145728 gives
        /// "3M". A non-numeric size makes int.Parse throw, and DoUpload's catch then skips that
        /// file.
        /// </summary>
        private string FormatFileSize(string fileSize)
        {
            int size = int.Parse(fileSize);

            if (size < 1024)
            {
                return "0K";
            }
            else if (size / 1024 < 1024)
            {
                return (size / 1024).ToString() + "K";
            }
            else
            {
                return (size / 1048576).ToString() + "M";
            }
        }
    }
}
