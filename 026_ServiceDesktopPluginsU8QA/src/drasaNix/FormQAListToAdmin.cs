/*
 * Drives a browser-hosted page for listing, inspecting and acting on support questions. The page's
 * script calls the public methods. Most of them start a background thread that posts an XML body
 * or a parameter dictionary, parses the XML reply, and pushes results back into the page by
 * calling named script functions. Each script call is marshalled onto the browser's UI thread by a
 * helper that re-invokes itself through Control.Invoke, and progress is signalled with tags such
 * as {STA}, {DAT}, {SUCCESS}, {FAIL} and {END}. The filter array from the last Search is kept in
 * _paras and reused by paging, detail loading and previous/next navigation, so those depend on a
 * prior Search. Identity values come from the Hashtable given to the constructor and are decoded
 * on every request.
 */
using ServiceDesktop.Utils;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Text;
using System.Xml;
using System.Web;
using ServiceDesktop.Controls;
using System.Windows.Forms;

namespace ServiceDesktop.Plugins.U8QA.drasaNix
{
    /// <summary>
    /// ComVisible exposes the class to COM, which the WebBrowser control requires of any object
    /// whose members page script calls; the public methods therefore take and return only strings.
    /// </summary>
    [ComVisible(true)]
    public class FormQAListToAdmin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only SubmitYy uses this view; the call is delegated to it unchanged.
        /// </summary>
        private U8QAView _view;

        /// <summary>
        /// Standard designer disposal: the component container is released only on an explicit
        /// Dispose, and the base form always runs its own cleanup afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates no controls, only the component container, font-based scaling and a caption;
        /// everything the user sees is rendered by the page in _wb.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FormQAList";
        }

        #region 成员
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the encoded values read under the keys "servercode", "dogid", "operatorid" and
        /// "operatorname", plus a boolean under "isadmin". Each request decodes what it needs with
        /// the DES key, so the table is never modified here.
        /// </summary>
        private Hashtable _ht = null;
        /// <summary>
        /// Target of every script callback and owner of the modal dialogs. Workers check it for
        /// null only at entry, so it must stay assigned while a thread runs.
        /// </summary>
        private System.Windows.Forms.WebBrowser _wb = null;
        /// <summary>
        /// Total record count from the last successful search. DoLoad compares the current item's
        /// position with it to decide whether to disable the next button; it stays 0 until a search
        /// reports a non-empty count.
        /// </summary>
        private int _allCount = 0;
        /// <summary>
        /// The nine-element string array from the last Search, held as object. Null until Search
        /// runs, so GoHistory and GoHistoryEx do nothing before then, and DoLoad, DoPriorOne and
        /// DoNextOne fail into their catch blocks.
        /// </summary>
        private object _paras = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// Keeps the three references as given; nothing is fetched until script calls one of the
        /// public methods.
        /// </summary>
        public FormQAListToAdmin(Hashtable ht, System.Windows.Forms.WebBrowser wb, U8QAView view)
        {
            InitializeComponent();
            _ht = ht;
            _wb = wb;
            _view = view;
        }
        #endregion

        #region 历史问题列表
        /// <summary>
        /// Repeats the last search by passing the very same array again. Any edits DoSearch made to
        /// it, such as a page size replaced with "20", carry over.
        /// </summary>
        public void GoHistory()
        {
            if (_paras != null)
            {
                Thread thd = new Thread(new ParameterizedThreadStart(DoSearch));
                thd.IsBackground = true;
                thd.Start(_paras);
            }
        }

        /// <summary>
        /// Edits the stored filter in place, writing the argument into slot 0 (the state filter)
        /// and "1" into slot 1 (the page index), then searches again. Because the array is changed
        /// in place, later detail loads and previous/next lookups also see the new state and first
        /// page.
        /// </summary>
        public void GoHistoryEx(string index)
        {
            if (_paras != null)
            {
                try
                {
                    // The array is really a string[]; array covariance lets it be viewed as
                    // object[], and storing string values into it is allowed.
                    object[] xx = (object[])_paras;
                    xx[0] = index;
                    xx[1] = "1";
                    Thread thd = new Thread(new ParameterizedThreadStart(DoSearch));
                    thd.IsBackground = true;
                    thd.Start(_paras);
                }
                catch (Exception ex)
                {
                    ISDLogger.Write2Log("GoHistoryEx", ex.Message);
                }
            }
        }

        /// <summary>
        /// Lets page script show a message box through the host application.
        /// </summary>
        public void MessageFrame(string message)
        {
            MessageBoxEx.Show(message);
        }

        /// <summary>
        /// Entry point for a new query. The argument order fixes the slot layout that every other
        /// method reads from _paras: 0 state filter, 1 page index, 2 page size, 3 question number,
        /// 4 title text, 5 description text, 6 submitter, 7 and 8 the date range.
        /// </summary>
        public void Search(string state, string pageindex, string countperpage, string qcode, string qtitle, string qstate, string qsubmit, string sdate, string edate)
        {
            // Replacing _paras here is what makes this query the context for later paging, detail
            // and navigation calls.
            _paras = new string[] { state, pageindex, countperpage, qcode, qtitle, qstate, qsubmit, sdate, edate };
            Thread thd = new Thread(new ParameterizedThreadStart(DoSearch));
            thd.IsBackground = true;
            thd.Start(_paras);
        }

        /// <summary>
        /// Runs on a worker thread. It posts the list query, clears the page table and adds one row
        /// per returned question, then reports filter, paging and date values back to the script.
        /// It always ends with {END}, so the page can stop its busy state even after a failure.
        /// </summary>
        private void DoSearch(object paras)
        {
            if (_wb != null)
            {
                // paraArray is the same array object as _paras, so the page-size fix below changes
                // the stored filter too.
                string[] paraArray = (string[])paras;
                try
                {
                    // A zero or negative page size becomes 20; for example "0" or "-5" both become
                    // "20". A non-numeric value makes int.Parse throw, which is caught below, so
                    // nothing is sent but {END} still reaches the page.
                    if (!(int.Parse(paraArray[2]) > 0))
                    {
                        paraArray[2] = "20";
                    }

                    // The layering variant returns a list of quoted codes, for example
                    // "'QS003','QS004'" for state 3. It is HTML-encoded below, so the quotes
                    // travel as &#39; entities inside the XML text.
                    string status = GetIssueStatusLayering(paraArray[0].Trim());
                    string pageindex = paraArray[1];
                    string pagesize = paraArray[2];
                    // Null text filters become empty strings before encoding. Slot 5 fills
                    // Description and slot 4 fills Title, matching the slot layout set by Search.
                    string sub = paraArray[5] != null ? paraArray[5] : "";
                    string code = paraArray[3] != null ? paraArray[3] : "";
                    string time1 = paraArray[7];
                    string time2 = paraArray[8];
                    string content = paraArray[4] != null ? paraArray[4] : "";
                    // The service signature is decoded here with DESDecryptOfGB2312, while the
                    // previous/next lookups decode the same entry with DESService.DESDeCode.
                    string serverSign = EncryptHelper.DESDecryptOfGB2312((string)_ht["servercode"], DrasaNix.DESService.DES_Key);
                    string submitter = paraArray[6] != null ? paraArray[6] : "";
                    string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetAdminQuestionList";
                    // Placeholders {6} and {7} take whole elements rather than values, so an empty
                    // date bound is left out of the request entirely instead of being sent as an
                    // empty element.
                    string xml = "<GetAdminQuestionListRequestData xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\" \r\n" +
                                "xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"><Body>\r\n" +
                                "<Description>{0}</Description>\r\n" +
                                "<PageIndex>{1}</PageIndex>\r\n" +
                                "<PageSize>{2}</PageSize>\r\n" +
                                "<QuestionNumber>{3}</QuestionNumber>\r\n" +
                                "<QuestionState>{4}</QuestionState>\r\n" +
                                "<ServiceSign>{5}</ServiceSign>\r\n" +
                                "{6}\r\n" +
                                "{7}\r\n" +
                                "<Submitter>{8}</Submitter>\r\n" +
                                "<Title>{9}</Title>\r\n" +
                                "</Body></GetAdminQuestionListRequestData>";
                    xml = string.Format(xml,
                                        HttpUtility.HtmlEncode(sub),
                                        pageindex,
                                        pagesize,
                                        code,
                                        HttpUtility.HtmlEncode(status),
                                        HttpUtility.HtmlEncode(serverSign),
                                        !string.IsNullOrEmpty(time1) ? "<SubmitDate1>" + time1 + "</SubmitDate1>" : "",
                                        !string.IsNullOrEmpty(time2) ? "<SubmitDate2>" + time2 + "</SubmitDate2>" : "",
                                        HttpUtility.HtmlEncode(submitter),
                                        HttpUtility.HtmlEncode(content));

                    // The reply from DrasaNix.Utility.PostRequest is treated as XML text; the
                    // third argument is 5000 here and on the other list and detail posts.
                    string result = DrasaNix.Utility.PostRequest(url, xml, 5000);
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        // Removing the default namespace lets the plain XPath paths below match
                        // without a namespace manager. Removing the xmlns:i declaration would
                        // leave every i:nil attribute with an undeclared prefix and make LoadXml
                        // throw, so those attributes are stripped as well.
                        doc.LoadXml(result.Replace("xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"", "")
                            .Replace("xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"", "")
                            .Replace("i:nil=\"true\"", ""));
                    }
                    catch
                    {
                        // An unparsable reply is rethrown with the raw text as its message, so the
                        // outer catch logs whatever the server actually sent.
                        throw new Exception(result);
                    }

                    // The success flag is compared case-insensitively. A missing flag or any value
                    // other than "true" takes the error branch.
                    XmlNode xnsuccess = doc.SelectSingleNode("GetQuestionListResponseData/Head/Success");
                    if (xnsuccess != null && xnsuccess.InnerText.ToLower() == "true")
                    {
                        // The old rows are cleared only once a successful reply is in hand, so a
                        // failed query leaves the previous page visible.
                        DeleteRows();
                        XmlNodeList ques = doc.SelectNodes("GetQuestionListResponseData/Body/Questions/QuestionSimple");
                        foreach (XmlNode xnsimple in ques)
                        {
                            string queNumber = xnsimple.SelectSingleNode("QuestionNumber").InnerText;
                            string queTitle = xnsimple.SelectSingleNode("Title").InnerText;
                            string queStatus = xnsimple.SelectSingleNode("State").InnerText;
                            string submitDate = xnsimple.SelectSingleNode("SubmitDate").InnerText;
                            if (!string.IsNullOrEmpty(submitDate))
                            {
                                // The date and time are put on separate lines with a CRLF between
                                // them, for display in one table cell. An unparsable date makes
                                // Convert.ToDateTime throw, which stops the whole loop.
                                submitDate = Convert.ToDateTime(submitDate).ToString("yyyy-MM-dd \r\nHH:mm:ss");
                            }
                            string submitterName = xnsimple.SelectSingleNode("SubmitterName").InnerText;
                            string endDate = xnsimple.SelectSingleNode("CloseDate").InnerText;
                            if (!string.IsNullOrEmpty(endDate))
                            {
                                endDate = Convert.ToDateTime(endDate).ToString("yyyy-MM-dd \r\nHH:mm:ss");
                            }
                            string deStateId = xnsimple.SelectSingleNode("StateId").InnerText;
                            // A bit mask of actions the row allows, 0 when the service gives no
                            // state id; GetOpParamsLayering derives it from the state code.
                            int states = 0;
                            if (!string.IsNullOrEmpty(deStateId))
                            {
                                states = GetOpParamsLayering(deStateId);
                            }
                            // SearchCallback receives the {DAT} tag followed by eight row values
                            // in a fixed order that the page script depends on.
                            DoSearchCallback(new object[] { "SearchCallback", "{DAT}", queNumber, queTitle, queStatus, submitDate, submitterName, endDate, states.ToString() });
                        }

                        string pagecount = doc.SelectSingleNode("GetQuestionListResponseData/Body/PageCount").InnerText;
                        string allcount = doc.SelectSingleNode("GetQuestionListResponseData/Body/AllRecordCount").InnerText;
                        // Sends the text and date filters back so the page can redisplay them;
                        // ValidateNullString turns nulls into empty strings for the script.
                        DoSearchCallback(new object[] { "SetFilter", ValidateNullString(paraArray[3]), ValidateNullString(paraArray[4]), ValidateNullString(paraArray[5]), ValidateNullString(paraArray[6]), ValidateNullString(paraArray[7]), ValidateNullString(paraArray[8]) });
                        // The {OVA} call carries the state filter, page index, the possibly
                        // corrected page size, the page count and the total count, which lets the
                        // page draw its pager.
                        DoSearchCallback(new object[] { "SearchCallback", "{OVA}", ValidateNullString(paraArray[0]), ValidateNullString(paraArray[1]), ValidateNullString(paraArray[2]), ValidateNullString(pagecount), ValidateNullString(allcount) });
                        DoSearchCallback(new object[] { "SetQueryDate", time1, time2 });
                        // An empty count leaves the previous _allCount in place. A non-numeric one
                        // throws, but only after all rows and pager values have been sent.
                        if (!string.IsNullOrEmpty(allcount))
                        {
                            _allCount = Convert.ToInt32(allcount);
                        }
                    }
                    else
                    {
                        // If the error reply has no Message element, InnerText throws, and the
                        // outer catch only logs the failure.
                        XmlNode messageNode = doc.SelectSingleNode("GetQuestionListResponseData/Head/Message");
                        MessageBoxEx.Show("查询数据失败。" + messageNode.InnerText);
                        ISDLogger.Write2Log("历史问题查询", messageNode.InnerText);
                    }
                }
                catch (Exception e)
                {
                    // Unlike the other workers, a search failure is only logged here and no
                    // message box is shown.
                    ISDLogger.Write2Log("历史问题查询", e.Message);
                }
                finally
                {
                    // Sent from finally, so the page always gets {END}, whether the query
                    // succeeded, the server reported an error or an exception was thrown.
                    DoSearchCallback(new object[] { "SearchCallback", "{END}" });
                }
            }
        }

        /// <summary>
        /// Maps both null and "" to "" so the script never receives a null argument.
        /// </summary>
        private string ValidateNullString(string value)
        {
            return string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Called from the worker thread. When off the UI thread it re-enters itself through
        /// Invoke, which blocks until the script function has run, so the rows are gone before any
        /// new row is added.
        /// </summary>
        private void DeleteRows()
        {
            if (!_wb.InvokeRequired)//无异步调用,正常JS方法调用
            {
                _wb.Document.InvokeScript("DeleteRows");
            }
            else//异步调用,切换线程处理
            {
                Action method = new Action(DeleteRows);
                _wb.Invoke(method);
            }
        }
        /// <summary>
        /// 从搜索线程调用JS的方法
        /// </summary>
        /// <param name="para"></param>
        private void DoSearchCallback(object para)
        {
            // The first array element names the script function and the rest are its arguments.
            // For example { "SetQueryDate", t1, t2 } calls SetQueryDate(t1, t2).
            if (!_wb.InvokeRequired)//无异步调用,正常JS方法调用
            {
                object[] xx = (object[])para;
                // Copies elements 1..n-1 into a new array, so a one-element array calls the
                // function with no arguments.
                object[] para2 = new object[xx.Length - 1];
                Array.Copy(xx, 1, para2, 0, xx.Length - 1);
                _wb.Document.InvokeScript(xx[0].ToString(), para2);
            }
            else//异步调用,切换线程处理
            {
                // Control.Invoke is synchronous, so callbacks reach the page in the order the
                // worker issues them.
                Action<object> method = new Action<object>(DoSearchCallback);
                _wb.Invoke(method, para);
            }
        }

        /// <summary>
        /// Builds a parameter dictionary from the same nine-slot layout as Search. Identity entries
        /// are decoded from _ht, the password-like entry is also RSA-encrypted, and the state
        /// filter is expanded to a list of codes by GetIssueStatus. Slot 5 feeds the description
        /// and slots 7 and 8 are passed unchanged, including nulls.
        /// </summary>
        private Dictionary<string, string> GetParasData(string[] paras)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("serviceIdentifier", DrasaNix.DESService.DESDeCode(_ht["servercode"].ToString(), DrasaNix.DESService.DES_Key));
            data.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DrasaNix.DESService.DESDeCode(_ht["dogid"].ToString(), DrasaNix.DESService.DES_Key)));
            data.Add("externalSystemsCode", "916");
            data.Add("externalSystemsName", "ISD");
            data.Add("questionStatus", GetIssueStatus(paras[0].Trim()));//problemStatueId
            data.Add("drasaNixQuestionCode", paras[3] != null ? paras[3].Trim() : string.Empty);
            data.Add("questionTitle", (paras[4] != null ? paras[4].Trim() : string.Empty));
            data.Add("submitStartTime", paras[7]);
            data.Add("submitEndTime", paras[8]);
            data.Add("questionDescription", (paras[5] != null ? paras[5].Trim() : string.Empty));
            data.Add("submitterUserID", DrasaNix.DESService.DESDeCode(_ht["operatorid"].ToString(), DrasaNix.DESService.DES_Key));
            data.Add("pageIndex", (paras[1]));
            data.Add("pageSize", (paras[2]));
            return data;
        }

        /// <summary>
        /// Expands a filter value into a comma-separated list of status codes. "1" and "2" pick two
        /// subsets, and any other value, including "", gives the full list.
        /// </summary>
        private string GetIssueStatus(string state)
        {
            string value = string.Empty;
            switch (state)
            {
                case "1"://处理中
                    value = "014001,014002,014003,014006,014007,014008,014009,014010,014012,014013,014014,014015";
                    break;
                case "2"://已解决
                    value = "014004,014005,014011";
                    break;
                default:
                    value = "014001,014002,014003,014004,014005,014006,014007,014008,014009,014010,014011,014012,014013,014014,014015";
                    break;
            }
            return value;
        }

        /// <summary>
        /// Builds a bit mask of allowed actions: 1, 16 and 256 are independent flags combined with
        /// OR. For example "014005" gives 16 and "014004" gives 256. The first test is a substring
        /// search in a comma-joined list, so "014002" gives 1.
        /// </summary>
        private int GetOpParams(string state)
        {
            int value = 0;
            if ("014002,014003,014006,014007,014009,014013,014014".Contains(state.Trim()))
            {
                value = value | 1; //补充
            }
            if ("014005" == state.Trim())
            {
                value = value | 16; //解决方案
            }
            if ("014004" == state.Trim())
            {
                value = value | 256; //满意度
            }
            return value;
        }
        /// <summary>
        /// Same mask scheme for the layered codes. "QS001" matches both tests and gives 1 | 16 =
        /// 17, "QS002" gives 1 and "QS003" gives 0.
        /// </summary>
        private int GetOpParamsLayering(string state)
        {
            int value = 0;
            if ("QS001,QS002".Contains(state.Trim()))
            {
                value = value | 1; //补充
            }
            if ("QS001" == state.Trim())
            {
                value = value | 16; //解决方案
            }
            return value;
        }

        /// <summary>
        /// The result is a list of quoted codes that is placed into QuestionState. Filter "3"
        /// yields two codes, and anything other than "1", "2" or "3" yields all four.
        /// </summary>
        private string GetIssueStatusLayering(string state)
        {
            string value = string.Empty;
            switch (state)
            {
                case "1"://待处理
                    value = "'QS001'";
                    break;
                case "2"://处理中
                    value = "'QS002'";
                    break;
                case "3"://已关闭
                    value = "'QS003','QS004'";
                    break;
                default:
                    value = "'QS001','QS002','QS003','QS004'";
                    break;
            }
            return value;
        }
        #endregion

        #region 加载问题详细
        /// <summary>
        /// Starts the detail load for one question; row is the item's 1-based position on the
        /// current page, as the bounds checks in DoLoad show.
        /// </summary>
        public void Load(string questionID, string row)
        {
            Thread thd = new Thread(new ParameterizedThreadStart(DoLoad));
            thd.IsBackground = true;
            thd.Start(new string[] { questionID, row });
        }

        /// <summary>
        /// Runs two independent request blocks in order: the processing flow first, then the
        /// question detail. The flow loop collects supplement texts into addDes, which the detail
        /// block appends to the description. If the flow block fails, the detail still loads, but
        /// without those supplements. {END} is sent only from the second block's finally.
        /// </summary>
        private void DoLoad(object para)
        {
            if (_wb != null)
            {
                string questionID = ((string[])para)[0];
                int currRow = Convert.ToInt32(((string[])para)[1]);
                StringBuilder addDes = new StringBuilder();
                try
                {
                    // Reads page index and page size from the last search; a null _paras makes
                    // this throw, so the flow block fails and only the detail block runs.
                    object[] ps = (object[])_paras;
                    int cp = Convert.ToInt32(ps[1]);
                    int cs = Convert.ToInt32(ps[2]);
                    // Absolute position of the item across all pages. With page 3, size 20 and row
                    // 5 it is 20 * 2 + 5 = 45; if _allCount is 45, the next button is disabled.
                    // Row 1 of page 1 gives 1, which disables the previous button.
                    int currNumber = cs * (cp - 1) + currRow;
                    if (!(currNumber < _allCount))
                    {
                        DoDisableNextButton();
                    }
                    if (!(currNumber > 1))
                    {
                        DoDisablePreButton();
                    }

                    // The question number is inserted without encoding, unlike the text fields of
                    // the list query.
                    string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetQuestionFlow";
                    string xml = string.Format("<GetQuestionFlowRequestData xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\" \r\n" +
                                               "xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"><Body>\r\n" +
                                               "<QuestionNumber>{0}</QuestionNumber>\r\n" +
                                               "</Body></GetQuestionFlowRequestData>", questionID);
                    string result = DrasaNix.Utility.PostRequest(url, xml, 5000);
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        doc.LoadXml(result.Replace("xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"", "")
                            .Replace("xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"", "")
                            .Replace("i:nil=\"true\"", ""));
                    }
                    catch
                    {
                        throw new Exception(result);
                    }

                    XmlNode xnsuccess = doc.SelectSingleNode("GetQuestionFlowResponseData/Head/Success");
                    if (xnsuccess != null && xnsuccess.InnerText.ToLower() == "true")
                    {
                        string submitime = "";
                        string completetime = "";
                        string overtime = "";
                        string status = "";
                        XmlNodeList flows = doc.SelectNodes("GetQuestionFlowResponseData/Body/QuestionFlows/QuestionFlow");
                        // Flow entries are read in document order, and the time fields below rely
                        // on that order.
                        foreach (XmlNode xnhistory in flows)
                        {
                            string key = xnhistory.SelectSingleNode("OperationTime").InnerText;
                            string op = xnhistory.SelectSingleNode("OperationId").InnerText;
                            if (!string.IsNullOrEmpty(key))
                            {
                                key = Convert.ToDateTime(key).ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            string value;
                            if (op != "OP002")
                            {
                                value = GetCustomerDescriptionLayering(op);
                            }
                            else
                            {
                                value = GetCustomerDescriptionLayering(op, questionID);
                            }
                            // submitime keeps the first OP001 time and completetime the first
                            // OP002 or OP004 time. For OP001, OP003, OP004, OP005 at times t1..t4,
                            // submitime is t1, completetime is t2 (set from OP003 while still
                            // empty), and overtime ends as t4.
                            if (string.IsNullOrEmpty(submitime) && op == "OP001")
                            {
                                submitime = key;
                            }
                            if (string.IsNullOrEmpty(completetime) && (op == "OP002" || op == "OP004"))
                            {
                                completetime = key;
                            }
                            // overtime is overwritten on every OP003 or OP005, so it ends as the
                            // time of the last such entry.
                            if ((op == "OP003" || op == "OP005"))
                            {
                                overtime = key;
                                if (string.IsNullOrEmpty(completetime))
                                    completetime = overtime;
                            }
                            // status ends as the last entry that is not OP000, which
                            // GetCurrentStatusLayering turns into the stage value. If no such
                            // entry exists, it stays "" and maps to "1".
                            if (op != "OP000")
                            {
                                status = op;
                            }
                            else
                            {
                                if (xnhistory.SelectSingleNode("OperationId") != null
                                 && xnhistory.SelectSingleNode("OperationId").InnerText != string.Empty)
                                {
                                    // Each OP000 entry adds a line break, its time, a label and
                                    // its Memo text to addDes, in flow order. These entries
                                    // produce no history row.
                                    addDes.Append("<br/>");
                                    addDes.Append(key);
                                    addDes.Append(" 补充描述：<br/>");
                                    addDes.Append(xnhistory.SelectSingleNode("Memo").InnerText);
                                }
                            }
                            // One {HIS} history row is sent per entry that is not OP000, with the
                            // formatted time and the text from GetCustomerDescriptionLayering.
                            if (op != "OP000")
                            {
                                DoLoadCallback(new object[] { "{HIS}", key, value });
                            }
                        }
                        // Sent once after the loop, even with no entries. The times may then be
                        // empty and the stage is "1".
                        DoLoadCallback(new object[] { "{GRA}", submitime, completetime, overtime, GetCurrentStatusLayering(status) });
                    }
                    else
                    {
                        XmlNode messageNode = doc.SelectSingleNode("GetQuestionFlowResponseData/Head/Message");
                        MessageBoxEx.Show("处理流程加载失败。" + messageNode.InnerText);
                        ISDLogger.Write2Log("处理流程加载失败", messageNode.InnerText);
                    }
                }
                catch (Exception e)
                {
                    MessageBoxEx.Show("处理流程加载失败。" + e.Message);
                    ISDLogger.Write2Log("处理流程加载失败", e.Message);
                }

                // A separate try, so a failed flow request does not block the detail request.
                try
                {
                    string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetQuestionDetail";
                    string xml = string.Format("<GetQuestionDetailRequestData xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\" \r\n" +
                                                "xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"><Body>\r\n" +
                                                "<QuestionNumber>{0}</QuestionNumber>\r\n" +
                                                "</Body></GetQuestionDetailRequestData>", questionID);
                    string result = DrasaNix.Utility.PostRequest(url, xml, 5000);
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        doc.LoadXml(result.Replace("xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"", "")
                            .Replace("xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"", "")
                            .Replace("i:nil=\"true\"", ""));
                    }
                    catch
                    {
                        throw new Exception(result);
                    }

                    XmlNode xnsuccess = doc.SelectSingleNode("GetQuestionDetailResponseData/Head/Success");
                    if (xnsuccess != null && xnsuccess.InnerText.ToLower() == "true")
                    {
                        XmlNode Body = doc.SelectSingleNode("GetQuestionDetailResponseData/Body/Question");
                        string submiter = Body.SelectSingleNode("SubmitterName").InnerText;
                        string submitDate = Body.SelectSingleNode("SubmitDate").InnerText;
                        string status = Body.SelectSingleNode("State").InnerText;
                        string realname = Body.SelectSingleNode("Contacts").InnerText;
                        string telephone = Body.SelectSingleNode("Telephone").InnerText;
                        string mail = Body.SelectSingleNode("Email").InnerText;
                        //问题版本(YQHCL)
                        string versionId = Body.SelectSingleNode("Version").InnerText;
                        // Version, field and module names are resolved from local dictionary
                        // files. Field and module lookups use the version id, and the module
                        // lookup also uses the field id, to choose which file to read; a missing
                        // file yields "".
                        string version = GetVersionById(versionId);
                        string fieldId = Body.SelectSingleNode("Field").InnerText;
                        string field = GetFieldById(versionId, fieldId);
                        string moduleId = Body.SelectSingleNode("Module").InnerText;
                        string module = GetModuleById(versionId, fieldId, moduleId);
                        //问题所属数据源(YQBCLY)
                        string dbTypeId = Body.SelectSingleNode("DbType").InnerText;
                        string dbtype = GetDbTypeById(dbTypeId);
                        string closeDate = Body.SelectSingleNode("CloseDate").InnerText;
                        string description = Body.SelectSingleNode("Description").InnerText;
                        // Supplement texts gathered from OP000 flow entries are appended after the
                        // original description.
                        description = description + addDes.ToString();
                        string drasanixAut = Body.SelectSingleNode("FinalAgreement").InnerText;
                        string titile = Body.SelectSingleNode("Title").InnerText;
                        string ContinuedDays = Body.SelectSingleNode("RejectOpration").InnerText;
                        // LoadCallback receives {DAT} followed by sixteen values in a fixed order
                        // that the page script depends on.
                        DoLoadCallback(new object[] { "{DAT}", questionID, submiter, submitDate, status, realname, telephone, mail, version, field, module, dbtype, closeDate, description, drasanixAut, titile, ContinuedDays });
                        XmlNodeList files = Body.SelectNodes("Attachments/Attachment");
                        if (files != null && files.Count > 0)
                        {
                            foreach (XmlNode xnfile in files)
                            {
                                string file = xnfile.SelectSingleNode("FileName").InnerText;
                                // The download link is the fixed address with the attachment's
                                // FileCode appended; FileCode is not encoded.
                                string download = "http://fileservice.example/FileServices/downloadfile.aspx?filecode=" + xnfile.SelectSingleNode("FileCode").InnerText;
                                DoLoadCallback(new object[] { "{ATT}", file, download });
                            }
                        }
                        // The state id controls the action buttons: QS001 sends neither {BUT} nor
                        // {REP}, QS002 sends only {BUT}, and any other state sends both.
                        string flowstatus = Body.SelectSingleNode("StateId").InnerText;
                        if (flowstatus != "QS001")
                        {
                            //已接收客户才需要处理按钮
                            DoLoadCallback(new object[] { "{BUT}" });
                        }
                        if (flowstatus != "QS001" && flowstatus != "QS002")
                        {
                            DoLoadCallback(new object[] { "{REP}" });
                        }
                    }
                    else
                    {
                        XmlNode messageNode = doc.SelectSingleNode("GetQuestionDetailResponseData/Head/Message");
                        MessageBoxEx.Show("问题信息加载失败。" + messageNode.InnerText);
                        ISDLogger.Write2Log("问题信息加载失败", messageNode.InnerText);
                    }
                }
                catch (Exception e)
                {
                    MessageBoxEx.Show("问题信息加载失败。" + e.Message);
                    ISDLogger.Write2Log("问题信息加载失败", e.Message);
                }
                finally
                {
                    // Sent from the second block's finally, so the page gets {END} even when the
                    // detail request fails.
                    DoLoadCallback(new object[] { "{END}" });
                }
            }
        }

        /// <summary>
        /// Unlike DoSearchCallback, the whole array, tag included, goes to a single script
        /// function, LoadCallback, which dispatches on its first argument.
        /// </summary>
        private void DoLoadCallback(object para)
        {
            if (!_wb.InvokeRequired)//无异步调用,正常JS方法调用
            {
                object[] xx = (object[])para;
                _wb.Document.InvokeScript("LoadCallback", xx);
            }
            else//异步调用,切换线程处理
            {
                Action<object> method = new Action<object>(DoLoadCallback);
                _wb.Invoke(method, para);
            }
        }

        /// <summary>
        /// Identity entries plus the question code, in the same form as the other dictionary
        /// builders.
        /// </summary>
        private Dictionary<string, string> GetParas_Load(string qid)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("serviceIdentifier", DrasaNix.DESService.DESDeCode(_ht["servercode"].ToString(), DrasaNix.DESService.DES_Key));
            data.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DrasaNix.DESService.DESDeCode(_ht["dogid"].ToString(), DrasaNix.DESService.DES_Key)));
            data.Add("externalSystemsCode", "916");
            data.Add("externalSystemsName", "ISD");
            data.Add("drasaNixQuestionCode", qid);

            return data;
        }

        /// <summary>
        /// Maps a status code to the text shown in a history row. "" maps to a bracketed supplement
        /// label and unknown codes map to "".
        /// </summary>
        private string GetCustomerDescription(string statusid)
        {
            string result;
            switch (statusid)
            {
                case "014001"://新问题创建
                    result = "您提交的问题已接收";
                    break;
                case "014002"://等待分派处理
                    result = "您提交的问题待分派到专家组，请耐心等待";
                    break;
                case "014003"://客户验证不通过
                    result = "用户验证未通过，已转回给专家组重新处理";
                    break;
                case "014004"://解决方案客户通过
                    result = "用户验证已通过，给您提供的服务已结束";
                    break;
                case "014005"://专家解决方案完成（待客户验证）
                    result = "您提交的问题专家组已给解决，等待您的验证";
                    break;
                case "014006"://专家接受问题（待专家解决）
                    result = "专家组人员已接受您的问题，正在处理中，请耐心等待";
                    break;
                case "014007"://专家解决问题（待总部验证）
                    result = "专家组人员已经解决了您的问题，等待总部支持人员验证后告知您";
                    break;
                case "014008"://客户提交的问题被退回
                    result = "您的问题已退回，请根据退回的提示重新提交";
                    break;
                case "014009"://总部支持人员分派 （待专家解决）
                    result = "您的问题已转给专家组处理，请耐心等待";
                    break;
                case "014010"://总部验证客户问题不通过（待专家解决）
                    result = "总部支持人验证发现未解决，已转回给专家组重新处理，请耐心等待";
                    break;
                case "014011"://问题撤销，问题结束
                    result = "您提交的问题已经撤销，给您提供的服务已结束";
                    break;
                case "014012"://专家组升级现场服务
                    result = "您的问题已升级为现场服务，请等待服务专家上门服务";
                    break;
                case "014013"://专家组转回总部专家组
                    result = "您的问题转回给总部专家组进行解决，请耐心等待";
                    break;
                case "014014"://服务专家解决（待专家解决）
                    result = "您的问题服务专家已经解决，等待您的验证";
                    break;
                case "014015"://服务专家组转研发专家组
                    result = "您的问题已由服务专家组转给研发专家组进行解决，请耐心等待";
                    break;
                case ""://空 
                    result = "[您对问题描述进行补充]";
                    break;
                default:
                    result = "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Only OP002 includes the question number in its text; DoLoad passes qid just for that
        /// code, and the default "" is used otherwise.
        /// </summary>
        private string GetCustomerDescriptionLayering(string opid, string qid = "")
        {
            string result;
            switch (opid)
            {
                case "OP001"://新问题
                    result = "新问题已接收";
                    break;
                case "OP002"://问题转提交用友
                    result = string.Format("问题已转提交用友，问题号{0}", qid);
                    break;
                case "OP003"://问题答复
                    result = "问题已答复，等待提交人验证";
                    break;
                case "OP004"://问题验证失败退回
                    result = "提交人问题验证失败，问题已退回";
                    break;
                case "OP005"://问题验证成功关闭
                    result = "提交人验证通过，问题已关闭";
                    break;
                case "OP000"://问题补充
                    result = "提交人对问题进行了补充";
                    break;
                default:
                    result = "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Collapses a status code to a three-stage value: "0" for the first two codes, "2" for
        /// 014004 and 014005, and "1" for everything else.
        /// </summary>
        private string GetCurrentStatus(string status)
        {
            string result;
            switch (status)
            {
                case "014001":
                case "014002":
                    result = "0";
                    break;
                case "014005":
                case "014004":
                    result = "2";
                    break;
                default:
                    result = "1";
                    break;
            }
            return result;
        }
        /// <summary>
        /// For example, a flow whose last non-supplement entry is OP004 gives "0", and OP002 or an
        /// empty status gives "1".
        /// </summary>
        private string GetCurrentStatusLayering(string status)
        {
            string result;
            switch (status)
            {
                case "OP001"://新问题
                case "OP004"://问题验证失败退回
                    result = "0";
                    break;
                case "OP003"://问题答复
                case "OP005"://问题验证成功关闭
                    result = "2";
                    break;
                default:
                    result = "1";
                    break;
            }
            return result;
        }
        #endregion

        #region 补充问题信息
        /// <summary>
        /// The input dialog is modal and owned by the form hosting the browser, so it runs on the
        /// calling thread. The worker starts only when the dialog returns OK, carrying the question
        /// id and the entered text.
        /// </summary>
        public void Replenish(string qid)
        {
            InputDescriptionForm frm = new InputDescriptionForm();
            if (frm.ShowDialog(_wb.FindForm()) == DialogResult.OK)
            {
                Thread thd = new Thread(new ParameterizedThreadStart(DoReplenish));
                thd.IsBackground = true;
                thd.Start(new string[] { qid, frm.Reason });
            }
        }

        /// <summary>
        /// Chooses between two protocols by the "isadmin" flag: a dictionary request through
        /// ysUtility with request number 11, or the XML ReplenishQuestion post. Both report through
        /// ReplenishCallback.
        /// </summary>
        private void DoReplenish(object para)
        {
            if (_wb != null)
            {
                try
                {
                    // The unboxing cast throws if the entry is missing or not a bool, so the catch
                    // reports a failure.
                    if ((bool)_ht["isadmin"])
                    {
                        DoReCallback(new object[] { "{STA}" });
                        string[] vs = (string[])para;
                        var paras = GetParas_Replenish(vs[0], vs[1]);
                        // The reply is parsed as XML without stripping namespaces, and success is
                        // read from message/header/statusID.
                        string result = ysUtility.SendRequest(11, paras);
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(result);
                        XmlNode xnsuccess = doc.SelectSingleNode("message/header/statusID");
                        // Success is decided only by statusID matching this fixed code; a missing
                        // statusID element throws and is reported through the catch.
                        if (xnsuccess.InnerText.ToLower() == "043001")
                        {
                            DoReplenishCallback(new object[] { "{SUCCESS}" });
                        }
                        else
                        {
                            XmlNode messageNode = doc.SelectSingleNode("message/header/errorMessage");
                            MessageBoxEx.Show("问题补充失败。" + messageNode.InnerText);
                            DoReplenishCallback(new object[] { "{FAIL}" });
                        }
                    }
                    else
                    {
                        DoReCallback(new object[] { "{STA}" });
                        string[] vs = (string[])para;

                        string questionid = vs[0];
                        string reason = vs[1];

                        // The supplement text is HTML-encoded before insertion; the question id is
                        // inserted as is.
                        string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/ReplenishQuestion";
                        string xml = string.Format("<ReplenishQuestionRequestData xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\" \r\n" +
                                                    "xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"><Body>\r\n" +
                                                    "<Content>{0}</Content>\r\n" +
                                                    "<QuestionNumber>{1}</QuestionNumber>\r\n" +
                                                    "</Body></ReplenishQuestionRequestData>", HttpUtility.HtmlEncode(reason), questionid);
                        string result = DrasaNix.Utility.PostRequest(url, xml, 5000);
                        XmlDocument doc = new XmlDocument();
                        try
                        {
                            doc.LoadXml(result.Replace("xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"", "")
                                .Replace("xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"", "")
                                .Replace("i:nil=\"true\"", ""));
                        }
                        catch
                        {
                            throw new Exception(result);
                        }

                        XmlNode xnsuccess = doc.SelectSingleNode("ReplenishQuestionResponseData/Head/Success");
                        if (xnsuccess != null && xnsuccess.InnerText.ToLower() == "true")
                        {
                            DoReplenishCallback(new object[] { "{SUCCESS}" });
                        }
                        else
                        {
                            //失败
                            XmlNode messageNode = doc.SelectSingleNode("ReplenishQuestionResponseData/Head/Message");
                            // The message is null-guarded here, so a reply without Message still
                            // shows the failure prefix and sends {FAIL}.
                            MessageBoxEx.Show("问题补充失败。" + (messageNode != null ? messageNode.InnerText : ""));
                            DoReplenishCallback(new object[] { "{FAIL}" });
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception, including an unparsable reply rethrown above, shows a
                    // message, is logged and ends with {FAIL}.
                    MessageBoxEx.Show("问题补充失败。" + e.Message);
                    ISDLogger.Write2Log("问题补充失败。", e.Message);
                    DoReplenishCallback(new object[] { "{FAIL}" });
                }
            }
        }

        /// <summary>
        /// Marshals to the UI thread and calls ReplenishCallback with the whole array, tag first.
        /// </summary>
        private void DoReplenishCallback(object para)
        {
            if (!_wb.InvokeRequired)//无异步调用,正常JS方法调用
            {
                object[] xx = (object[])para;
                _wb.Document.InvokeScript("ReplenishCallback", xx);
            }
            else//异步调用,切换线程处理
            {
                Action<object> method = new Action<object>(DoReplenishCallback);
                _wb.Invoke(method, para);
            }
        }

        /// <summary>
        /// Adds the decoded operator id and name as the supplement's author and passes the reason
        /// text unchanged.
        /// </summary>
        private Dictionary<string, string> GetParas_Replenish(string qid, string reason)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("serviceIdentifier", DrasaNix.DESService.DESDeCode(_ht["servercode"].ToString(), DrasaNix.DESService.DES_Key));
            data.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DrasaNix.DESService.DESDeCode(_ht["dogid"].ToString(), DrasaNix.DESService.DES_Key)));
            data.Add("externalSystemsCode", "916");
            data.Add("externalSystemsName", "ISD");
            data.Add("drasaNixQuestionCode", qid);
            data.Add("supplementCode", DrasaNix.DESService.DESDeCode(_ht["operatorid"].ToString(), DrasaNix.DESService.DES_Key));
            data.Add("supplementName", DrasaNix.DESService.DESDeCode(_ht["operatorname"].ToString(), DrasaNix.DESService.DES_Key));
            data.Add("supplementContext", reason);
            return data;
        }
        #endregion

        #region 退回问题
        /// <summary>
        /// Same dialog-then-thread pattern as Replenish; nothing is sent if the reason dialog is
        /// cancelled.
        /// </summary>
        public void Re(string qid)
        {
            InputReasonForm frm = new InputReasonForm();
            if (frm.ShowDialog(_wb.FindForm()) == DialogResult.OK)
            {
                Thread thd = new Thread(new ParameterizedThreadStart(DoRe));
                thd.IsBackground = true;
                thd.Start(new string[] { qid, frm.Reason });
            }
        }

        /// <summary>
        /// Sends {STA}, posts request number 9 through ysUtility, and reports {SUCCESS} only when
        /// statusID equals the fixed success code; anything else, including exceptions, ends with
        /// {FAIL}.
        /// </summary>
        private void DoRe(object para)
        {
            if (_wb != null)
            {
                try
                {
                    DoReCallback(new object[] { "{STA}" });
                    string[] vs = (string[])para;
                    var paras = GetParas_Re(vs[0], vs[1]);
                    string result = ysUtility.SendRequest(9, paras);
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(result);
                    XmlNode xnsuccess = doc.SelectSingleNode("message/header/statusID");
                    if (xnsuccess.InnerText.ToLower() == "043001")
                    {
                        DoReCallback(new object[] { "{SUCCESS}" });
                    }
                    else
                    {
                        XmlNode messageNode = doc.SelectSingleNode("message/header/errorMessage");
                        MessageBoxEx.Show("问题退回失败。" + messageNode.InnerText);
                        DoReCallback(new object[] { "{FAIL}" });
                    }
                }
                catch (Exception e)
                {
                    MessageBoxEx.Show("问题退回失败。" + e.Message);
                    ISDLogger.Write2Log("问题退回失败。", e.Message);
                    DoReCallback(new object[] { "{FAIL}" });
                }
            }
        }

        /// <summary>
        /// Marshals to the UI thread and calls ReCallback with the whole array, tag first.
        /// </summary>
        private void DoReCallback(object para)
        {
            if (!_wb.InvokeRequired)//无异步调用,正常JS方法调用
            {
                object[] xx = (object[])para;
                _wb.Document.InvokeScript("ReCallback", xx);
            }
            else//异步调用,切换线程处理
            {
                Action<object> method = new Action<object>(DoReCallback);
                _wb.Invoke(method, para);
            }
        }

        /// <summary>
        /// Identity entries plus question code, the decoded operator as returner, and the reason
        /// text.
        /// </summary>
        private Dictionary<string, string> GetParas_Re(string qid, string reason)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("serviceIdentifier", DrasaNix.DESService.DESDeCode(_ht["servercode"].ToString(), DrasaNix.DESService.DES_Key));
            data.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DrasaNix.DESService.DESDeCode(_ht["dogid"].ToString(), DrasaNix.DESService.DES_Key)));
            data.Add("externalSystemsCode", "916");
            data.Add("externalSystemsName", "ISD");
            data.Add("drasaNixQuestionCode", qid);
            data.Add("returnerUserID", DrasaNix.DESService.DESDeCode(_ht["operatorid"].ToString(), DrasaNix.DESService.DES_Key));
            data.Add("returnerName", DrasaNix.DESService.DESDeCode(_ht["operatorname"].ToString(), DrasaNix.DESService.DES_Key));
            data.Add("returnReason", reason);
            return data;
        }
        #endregion

        #region 解决方案
        /// <summary>
        /// The worker runs whether or not the satisfaction dialog is confirmed. OK passes four
        /// values, so a satisfaction request follows; cancel passes only the question id.
        /// </summary>
        public void Solve(string qid)
        {
            SubmitSatisfactionForm frm = new SubmitSatisfactionForm();
            DialogResult dr = frm.ShowDialog(_wb.FindForm());
            Thread thd = new Thread(new ParameterizedThreadStart(DoSolve));
            thd.IsBackground = true;
            if (dr == DialogResult.OK)
            {
                thd.Start(new string[] { qid, frm.ResolveState, frm.ServiceAttitude, frm.Satisfaction });
            }
            else
            {
                thd.Start(new string[] { qid });
            }
        }
        /// <summary>
        /// Runs the same worker with only the question id, so no satisfaction request is sent.
        /// </summary>
        public void SolveEx(string qid)
        {
            Thread thd = new Thread(new ParameterizedThreadStart(DoSolve));
            thd.IsBackground = true;
            thd.Start(new string[] { qid });
        }
        /// <summary>
        /// Posts request number 7 and reports its outcome through SolveCallback. When four values
        /// were given it then posts request number 12 with them, whatever the first reply was.
        /// Errors from that second request are only logged, never shown.
        /// </summary>
        private void DoSolve(object para)
        {
            if (_wb != null)
            {
                try
                {
                    DoSolveCallback(new object[] { "{STA}" });
                    string[] vs = (string[])para;
                    // The string[] overload takes only element 0; the rating values are used only
                    // by GetParas_Satisfaction.
                    var paras = GetParas_Solve(vs);
                    string result = ysUtility.SendRequest(7, paras);
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(result);
                    XmlNode xnsuccess = doc.SelectSingleNode("message/header/statusID");
                    if (xnsuccess.InnerText.ToLower() == "043001")
                    {
                        DoSolveCallback(new object[] { "{SUCCESS}" });
                    }
                    else
                    {
                        XmlNode messageNode = doc.SelectSingleNode("message/header/errorMessage");
                        MessageBoxEx.Show("问题解决失败。" + messageNode.InnerText);
                        DoSolveCallback(new object[] { "{FAIL}" });
                    }
                    // A satisfaction error is detected by a non-empty errorMessage, not by
                    // statusID.
                    if (vs != null && vs.Length == 4)
                    {
                        try
                        {
                            var paras2 = GetParas_Satisfaction(vs);
                            string result2 = ysUtility.SendRequest(12, paras2);
                            XmlDocument doc2 = new XmlDocument();
                            doc2.LoadXml(result2);
                            XmlNode message = doc2.SelectSingleNode("message/header/errorMessage");
                            if (!string.IsNullOrEmpty(message.InnerText))
                            {
                                ISDLogger.Write2Log("提交满意度失败。", message.InnerText);
                            }
                        }
                        catch (Exception ex)
                        {
                            ISDLogger.Write2Log("提交满意度失败。", ex.Message);
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBoxEx.Show("问题解决失败。" + e.Message);
                    ISDLogger.Write2Log("问题解决失败。", e.Message);
                    DoSolveCallback(new object[] { "{FAIL}" });
                }
            }
        }

        private void DoSolveCallback(object para)
        {
            if (!_wb.InvokeRequired)//无异步调用,正常JS方法调用
            {
                object[] xx = (object[])para;
                _wb.Document.InvokeScript("SolveCallback", xx);
            }
            else//异步调用,切换线程处理
            {
                Action<object> method = new Action<object>(DoSolveCallback);
                _wb.Invoke(method, para);
            }
        }
        /// <summary>
        /// Marshals to the UI thread if needed and calls the page's DisableNextButton. DoLoad calls
        /// it from its worker before any request is sent.
        /// </summary>
        private void DoDisableNextButton()
        {
            if (!_wb.InvokeRequired)//无异步调用,正常JS方法调用
            {
                _wb.Document.InvokeScript("DisableNextButton");
            }
            else//异步调用,切换线程处理
            {
                Action method = new Action(DoDisableNextButton);
                _wb.Invoke(method);
            }
        }
        /// <summary>
        /// Same pattern as DoDisableNextButton, for the previous button.
        /// </summary>
        private void DoDisablePreButton()
        {
            if (!_wb.InvokeRequired)//无异步调用,正常JS方法调用
            {
                _wb.Document.InvokeScript("DisablePreButton");
            }
            else//异步调用,切换线程处理
            {
                Action method = new Action(DoDisablePreButton);
                _wb.Invoke(method);
            }
        }
        /// <summary>
        /// Nothing is sent if the dialog is cancelled; otherwise the id and three rating values go
        /// to the worker.
        /// </summary>
        public void Evaluation(string qid)
        {
            SubmitSatisfactionForm frm = new SubmitSatisfactionForm();
            DialogResult dr = frm.ShowDialog(_wb.FindForm());
            if (dr == DialogResult.OK)
            {
                Thread thd = new Thread(new ParameterizedThreadStart(DoEvaluation));
                thd.IsBackground = true;
                thd.Start(new string[] { qid, frm.ResolveState, frm.ServiceAttitude, frm.Satisfaction });
            }
        }
        /// <summary>
        /// Submits only the satisfaction request, number 12, reporting through EvaluationCallback.
        /// </summary>
        private void DoEvaluation(object para)
        {
            if (_wb != null)
            {
                try
                {
                    DoEvaluationCallback(new object[] { "{STA}" });
                    string[] vs = (string[])para;
                    var paras2 = GetParas_Satisfaction(vs);
                    string result2 = ysUtility.SendRequest(12, paras2);
                    XmlDocument doc2 = new XmlDocument();
                    doc2.LoadXml(result2);
                    XmlNode message = doc2.SelectSingleNode("message/header/errorMessage");
                    // Success here means an empty errorMessage. A reply without that element makes
                    // InnerText throw, and the catch reports {FAIL}.
                    if (string.IsNullOrEmpty(message.InnerText))
                    {
                        DoEvaluationCallback(new object[] { "{SUCCESS}" });
                    }
                    else
                    {
                        MessageBoxEx.Show("问题评价失败。" + message.InnerText);
                        ISDLogger.Write2Log("问题评价失败。", message.InnerText);
                        DoEvaluationCallback(new object[] { "{FAIL}" });
                    }
                }
                catch (Exception e)
                {
                    MessageBoxEx.Show("问题评价失败。" + e.Message);
                    ISDLogger.Write2Log("问题评价失败。", e.Message);
                    DoEvaluationCallback(new object[] { "{FAIL}" });
                }
            }
        }

        private void DoEvaluationCallback(object para)
        {
            if (!_wb.InvokeRequired)//无异步调用,正常JS方法调用
            {
                object[] xx = (object[])para;
                _wb.Document.InvokeScript("EvaluationCallback", xx);
            }
            else//异步调用,切换线程处理
            {
                Action<object> method = new Action<object>(DoEvaluationCallback);
                _wb.Invoke(method, para);
            }
        }

        /// <summary>
        /// Builds the solve request with a fixed target status code and the current local time.
        /// </summary>
        private Dictionary<string, string> GetParas_Solve(string qid)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("serviceIdentifier", DrasaNix.DESService.DESDeCode(_ht["servercode"].ToString(), DrasaNix.DESService.DES_Key));
            data.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DrasaNix.DESService.DESDeCode(_ht["dogid"].ToString(), DrasaNix.DESService.DES_Key)));
            data.Add("externalSystemsCode", "916");
            data.Add("externalSystemsName", "ISD");
            data.Add("drasaNixQuestionCode", qid);
            data.Add("questionCurrentStatusID", "014005");
            // DateTime.ToString() with no format follows the current culture, so the text sent
            // depends on the machine's regional settings.
            data.Add("closeTime", DateTime.Now.ToString());
            return data;
        }

        private Dictionary<string, string> GetParas_Solve(string[] pars)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("serviceIdentifier", DrasaNix.DESService.DESDeCode(_ht["servercode"].ToString(), DrasaNix.DESService.DES_Key));
            data.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DrasaNix.DESService.DESDeCode(_ht["dogid"].ToString(), DrasaNix.DESService.DES_Key)));
            data.Add("externalSystemsCode", "916");
            data.Add("externalSystemsName", "ISD");
            data.Add("drasaNixQuestionCode", pars[0]);
            data.Add("questionCurrentStatusID", "014005");
            data.Add("closeTime", DateTime.Now.ToString());
            return data;
        }

        /// <summary>
        /// Expects at least four elements: question id, then the three rating ids in dialog order.
        /// The suggestion is always empty and the submission time is local time in culture format.
        /// </summary>
        private Dictionary<string, string> GetParas_Satisfaction(string[] pars)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("serviceIdentifier", DrasaNix.DESService.DESDeCode(_ht["servercode"].ToString(), DrasaNix.DESService.DES_Key));
            data.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DrasaNix.DESService.DESDeCode(_ht["dogid"].ToString(), DrasaNix.DESService.DES_Key)));
            data.Add("externalSystemsCode", "916");
            data.Add("externalSystemsName", "ISD");
            data.Add("drasaNixQuestionCode", pars[0]);
            data.Add("isSolveID", pars[1]);
            data.Add("serviceAtitudeID", pars[2]);
            data.Add("overallSatisfactionID", pars[3]);
            data.Add("suggestion", "");
            data.Add("originalSubmissionTime", DateTime.Now.ToString());
            return data;
        }
        #endregion

        #region 问题提交用友
        /// <summary>
        /// Runs on the calling thread; any exception from the view is shown and logged instead of
        /// reaching the script.
        /// </summary>
        public void SubmitYy(string qid)
        {
            try
            {
                _view.SubmitYy(qid);
            }
            catch (Exception e)
            {
                MessageBoxEx.Show("问题提交用友失败。" + e.Message);
                ISDLogger.Write2Log("问题提交用友失败。", e.Message);
            }
        }
        #endregion

        #region 问题答复
        /// <summary>
        /// Rejects null, empty or whitespace-only solutions on the calling thread with a prompt, so
        /// no worker starts for them.
        /// </summary>
        public void Reply(string qid, string solution)
        {
            if (solution != null && !string.IsNullOrEmpty(solution.Trim()))
            {
                Thread thd = new Thread(new ParameterizedThreadStart(DoReply));
                thd.IsBackground = true;
                thd.Start(new string[] { qid, solution });
            }
            else
            {
                MessageBoxEx.Show("请输入解决方案。");
            }
        }

        /// <summary>
        /// Posts the solution to the SolveQuestion endpoint and reports {STA}, then {SUCCESS} or
        /// {FAIL}, through ReplyCallback.
        /// </summary>
        private void DoReply(object para)
        {
            if (_wb != null)
            {
                try
                {
                    DoReplyCallback(new object[] { "{STA}" });

                    string[] paraArr = (string[])para;
                    string questionid = paraArr[0];
                    string solution = paraArr[1];
                    // CRLF line breaks become <br/> before encoding, so the service receives them
                    // as &lt;br/&gt; text. A lone \n is left unchanged.
                    solution = solution.Replace("\r\n", "<br/>");

                    string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/SolveQuestion";
                    string xml = string.Format("<SolveQuestionRequestData xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\" \r\n" +
                                               "xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"><Body>\r\n" +
                                               "<QuestionNumber>{0}</QuestionNumber>\r\n" +
                                               "<Solution>{1}</Solution>\r\n" +
                                               "</Body></SolveQuestionRequestData>", HttpUtility.HtmlEncode(questionid), HttpUtility.HtmlEncode(solution));

                    // Passes 10000 as the third argument, where the other posts pass 5000.
                    string result = DrasaNix.Utility.PostRequest(url, xml, 10000);
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        doc.LoadXml(result.Replace("xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"", "")
                            .Replace("xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"", "")
                            .Replace("i:nil=\"true\"", ""));
                    }
                    catch
                    {
                        throw new Exception(result);
                    }

                    XmlNode xnsuccess = doc.SelectSingleNode("SolveQuestionResponseData/Head/Success");
                    if (xnsuccess != null && xnsuccess.InnerText.ToLower() == "true")
                    {
                        DoReplyCallback(new object[] { "{SUCCESS}" });
                    }
                    else
                    {
                        XmlNode messageNode = doc.SelectSingleNode("SolveQuestionResponseData/Head/Message");
                        MessageBoxEx.Show("问题回复失败。" + messageNode.InnerText);
                        DoReplyCallback(new object[] { "{FAIL}" });
                    }
                }
                catch (Exception e)
                {
                    MessageBoxEx.Show("问题回复失败。" + e.Message);
                    ISDLogger.Write2Log("问题回复失败。", e.Message);
                    DoReplyCallback(new object[] { "{FAIL}" });
                }
            }
        }

        /// <summary>
        /// Marshals to the UI thread and calls ReplyCallback with the whole array, tag first.
        /// </summary>
        private void DoReplyCallback(object para)
        {
            if (!_wb.InvokeRequired)//无异步调用,正常JS方法调用
            {
                object[] xx = (object[])para;
                _wb.Document.InvokeScript("ReplyCallback", xx);
            }
            else//异步调用,切换线程处理
            {
                Action<object> method = new Action<object>(DoReplyCallback);
                _wb.Invoke(method, para);
            }
        }
        #endregion

        #region 前进后退
        /// <summary>
        /// Starts a lookup of the question before qnumber under the current search filter.
        /// </summary>
        public void PriorOne(string qnumber)
        {
            Thread thd = new Thread(new ParameterizedThreadStart(DoPriorOne));
            thd.IsBackground = true;
            thd.Start(new string[] { qnumber });
        }

        /// <summary>
        /// Rebuilds the last search's filter from _paras and asks the server for the question
        /// before the current one. A non-empty answer is passed to the page with {SUCCESS}; an
        /// empty one means there is none.
        /// </summary>
        private void DoPriorOne(object para)
        {
            if (_wb != null)
            {
                
                try
                {
                    DoPriorOneCallback(new object[] { "{STA}" });
                    string currNumber = ((string[])para)[0];
                    // Throws inside the try when no search has run, which ends with {FAIL}.
                    string[] ps = (string[])_paras;
                    string state = GetIssueStatusLayering(ps[0].Trim());
                    string words = ps[3];
                    string title = ps[4];
                    string desc = ps[5];
                    string serverSign = DrasaNix.DESService.DESDeCode(_ht["servercode"].ToString(), DrasaNix.DESService.DES_Key);
                    string time1 = ps[7];
                    string time2 = ps[8];
                    string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetQuestionPriorAdmin";
                    // The placeholders are not in element order: {7} fills QuestionState and
                    // {3}/{4} fill the dates. Unlike the list query, both date elements are always
                    // present, even when empty.
                    string xml = "<GetQuestionPriorAdminRequestData xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\" \r\n" +
                                "xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"><Body>\r\n" +
                                "<CurrentQuestionNumber>{0}</CurrentQuestionNumber>\r\n" +
                                "<Description>{1}</Description>\r\n" +
                                "<QuestionNumber>{2}</QuestionNumber>\r\n" +
                                "<QuestionState>{7}</QuestionState>\r\n" +
                                "<ServiceSign>{5}</ServiceSign>\r\n" +
                                "<SubmitDate1>{3}</SubmitDate1>\r\n" +
                                "<SubmitDate2>{4}</SubmitDate2>\r\n" +
                                "<Title>{6}</Title>\r\n" +
                                "</Body></GetQuestionPriorAdminRequestData>";
                    xml = string.Format(xml,
                                        HttpUtility.HtmlEncode(currNumber),
                                        HttpUtility.HtmlEncode(desc),
                                        HttpUtility.HtmlEncode(words),
                                        HttpUtility.HtmlEncode(time1),
                                        HttpUtility.HtmlEncode(time2),
                                        HttpUtility.HtmlEncode(serverSign),
                                        HttpUtility.HtmlEncode(title),
                                        HttpUtility.HtmlEncode(state));

                    string result = DrasaNix.Utility.PostRequest(url, xml, 5000);
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        doc.LoadXml(result.Replace("xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"", "")
                            .Replace("xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"", "")
                            .Replace("i:nil=\"true\"", ""));
                    }
                    catch
                    {
                        throw new Exception(result);
                    }

                    XmlNode xnsuccess = doc.SelectSingleNode("GetQuestionPriorAdminResponseData/Head/Success");
                    if (xnsuccess != null && xnsuccess.InnerText.ToLower() == "true")
                    {
                        // A successful reply with an empty QuestionNumber is treated as the start
                        // of the list and reported as {FAIL} after a message.
                        string prior = doc.SelectSingleNode("GetQuestionPriorAdminResponseData/Body/QuestionNumber").InnerText;
                        if (string.IsNullOrEmpty(prior))
                        {
                            MessageBoxEx.Show("没有上一个问题。");
                            DoPriorOneCallback(new object[] { "{FAIL}" });
                        }
                        else
                        {
                            DoPriorOneCallback(new object[] { "{SUCCESS}", prior });
                        }
                    }
                    else
                    {
                        XmlNode messageNode = doc.SelectSingleNode("GetQuestionPriorAdminResponseData/Head/Message");
                        MessageBoxEx.Show("查找上一个问题失败。" + messageNode.InnerText);
                        DoPriorOneCallback(new object[] { "{FAIL}" });
                    }
                }
                catch (Exception e)
                {
                    MessageBoxEx.Show("查找上一个问题失败。" + e.Message);
                    ISDLogger.Write2Log("查找上一个问题失败。", e.Message);
                    DoPriorOneCallback(new object[] { "{FAIL}" });
                }
            }
        }

        /// <summary>
        /// 从搜索线程调用JS的方法
        /// </summary>
        /// <param name="para"></param>
        private void DoPriorOneCallback(object para)
        {
            // Marshals to the UI thread when called from the worker and passes the whole array,
            // tag first, to PriorOneCallback.
            if (!_wb.InvokeRequired)//无异步调用,正常JS方法调用
            {
                object[] xx = (object[])para;
                _wb.Document.InvokeScript("PriorOneCallback", xx);
            }
            else//异步调用,切换线程处理
            {
                Action<object> method = new Action<object>(DoPriorOneCallback);
                _wb.Invoke(method, para);
            }
        }

        /// <summary>
        /// Starts a lookup of the question after qnumber under the current search filter.
        /// </summary>
        public void NextOne(string qnumber)
        {
            Thread thd = new Thread(new ParameterizedThreadStart(DoNextOne));
            thd.IsBackground = true;
            thd.Start(new string[] { qnumber });
        }

        /// <summary>
        /// Mirror of DoPriorOne using the GetQuestionNextAdmin endpoint and NextOneCallback; an
        /// empty returned number means there is no next question.
        /// </summary>
        private void DoNextOne(object para)
        {
            if (_wb != null)
            {

                try
                {
                    DoNextOneCallback(new object[] { "{STA}" });
                    string currNumber = ((string[])para)[0];
                    string[] ps = (string[])_paras;
                    string state = GetIssueStatusLayering(ps[0].Trim());
                    string words = ps[3];
                    string title = ps[4];
                    string desc = ps[5];
                    string serverSign = DrasaNix.DESService.DESDeCode(_ht["servercode"].ToString(), DrasaNix.DESService.DES_Key);
                    string time1 = ps[7];
                    string time2 = ps[8];
                    string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetQuestionNextAdmin";
                    string xml = "<GetQuestionNextAdminRequestData xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\" \r\n" +
                                "xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"><Body>\r\n" +
                                "<CurrentQuestionNumber>{0}</CurrentQuestionNumber>\r\n" +
                                "<Description>{1}</Description>\r\n" +
                                "<QuestionNumber>{2}</QuestionNumber>\r\n" +
                                "<QuestionState>{7}</QuestionState>\r\n" +
                                "<ServiceSign>{5}</ServiceSign>\r\n" +
                                "<SubmitDate1>{3}</SubmitDate1>\r\n" +
                                "<SubmitDate2>{4}</SubmitDate2>\r\n" +
                                "<Title>{6}</Title>\r\n" +
                                "</Body></GetQuestionNextAdminRequestData>";
                    xml = string.Format(xml,
                                        HttpUtility.HtmlEncode(currNumber),
                                        HttpUtility.HtmlEncode(desc),
                                        HttpUtility.HtmlEncode(words),
                                        HttpUtility.HtmlEncode(time1),
                                        HttpUtility.HtmlEncode(time2),
                                        HttpUtility.HtmlEncode(serverSign),
                                        HttpUtility.HtmlEncode(title),
                                        HttpUtility.HtmlEncode(state));

                    string result = DrasaNix.Utility.PostRequest(url, xml, 5000);
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        doc.LoadXml(result.Replace("xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"", "")
                            .Replace("xmlns=\"http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service\"", "")
                            .Replace("i:nil=\"true\"", ""));
                    }
                    catch
                    {
                        throw new Exception(result);
                    }

                    XmlNode xnsuccess = doc.SelectSingleNode("GetQuestionNextAdminResponseData/Head/Success");
                    if (xnsuccess != null && xnsuccess.InnerText.ToLower() == "true")
                    {
                        string next = doc.SelectSingleNode("GetQuestionNextAdminResponseData/Body/QuestionNumber").InnerText;
                        if (string.IsNullOrEmpty(next))
                        {
                            MessageBoxEx.Show("没有下一个问题。");
                            DoNextOneCallback(new object[] { "{FAIL}" });
                        }
                        else
                        {
                            DoNextOneCallback(new object[] { "{SUCCESS}", next });
                        }
                    }
                    else
                    {
                        XmlNode messageNode = doc.SelectSingleNode("GetQuestionNextAdminResponseData/Head/Message");
                        MessageBoxEx.Show("查找下一个问题失败。" + messageNode.InnerText);
                        DoNextOneCallback(new object[] { "{FAIL}" });
                    }
                }
                catch (Exception e)
                {
                    MessageBoxEx.Show("查找下一个问题失败。" + e.Message);
                    ISDLogger.Write2Log("查找下一个问题失败。", e.Message);
                    DoNextOneCallback(new object[] { "{FAIL}" });
                }
            }
        }

        /// <summary>
        /// 从搜索线程调用JS的方法
        /// </summary>
        /// <param name="para"></param>
        private void DoNextOneCallback(object para)
        {
            // Marshals to the UI thread when called from the worker and passes the whole array,
            // tag first, to NextOneCallback.
            if (!_wb.InvokeRequired)//无异步调用,正常JS方法调用
            {
                object[] xx = (object[])para;
                _wb.Document.InvokeScript("NextOneCallback", xx);
            }
            else//异步调用,切换线程处理
            {
                Action<object> method = new Action<object>(DoNextOneCallback);
                _wb.Invoke(method, para);
            }
        }
        #endregion

        #region 词典转换
        /// <summary>
        /// 版本由编号转名称
        /// </summary>
        /// <param name="versionid">版本编号</param>
        /// <returns>版本名称</returns>
        public string GetVersionById(string versionid)
        {
            // Reads the version file under Plugins/U8QA/data in the application's startup folder
            // on every call; nothing is cached.
            string xmlPath = Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "ProductVersion.xml");
            return GetXmlData(xmlPath, versionid);
        }

        /// <summary>
        /// 数据类型由编号转名称
        /// </summary>
        /// <param name="dbtypeid">数据类型编号</param>
        /// <returns>数据类型名称</returns>
        public string GetDbTypeById(string dbtypeid)
        {
            string xmlPath = Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "DataSourceList.xml");
            return GetXmlData(xmlPath, dbtypeid);
        }

        /// <summary>
        /// 产品分支在对应的版本中由编号转名称
        /// </summary>
        /// <param name="versionid">版本编号</param>
        /// <param name="fieldid">产品分支编号</param>
        /// <returns>产品分支名称</returns>
        public string GetFieldById(string versionid, string fieldid)
        {
            // The file path depends on the version id, which selects a per-version subfolder, so
            // an unknown version yields a missing file and "".
            string xmlPath = Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "U8_" + versionid, "ProductLine.xml");
            return GetXmlData(xmlPath, fieldid);
        }

        /// <summary>
        /// 系统模块由编号转名称
        /// </summary>
        /// <param name="versionid">版本编号</param>
        /// <param name="fieldid">产品分支编号</param>
        /// <param name="moduleid">系统模块编号</param>
        /// <returns>系统模块名称</returns>
        public string GetModuleById(string versionid, string fieldid, string moduleid)
        {
            // Both ids select the file: the version id names the subfolder and the field id is
            // part of the file name.
            string xmlPath = Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "U8_" + versionid, "ProductModule_" + fieldid + ".xml");
            return GetXmlData(xmlPath, moduleid);
        }

        /// <summary>
        /// Returns the DicText of the first Dic child of the root whose DicValue equals key
        /// exactly. It returns "" when no entry matches, and logs and returns "" on any error, such
        /// as a missing file, bad XML, or an entry without DicValue.
        /// </summary>
        private string GetXmlData(string filePath, string key)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);
                XmlNodeList nodes = doc.DocumentElement.SelectNodes("Dic");
                if (nodes != null && nodes.Count > 0)
                {
                    for (int i = 0; i < nodes.Count; i++)
                    {
                        // An entry without DicValue throws here and ends the search, even if a
                        // later entry would match.
                        if (key == nodes[i].SelectSingleNode("DicValue").InnerText)
                        {
                            return nodes[i].SelectSingleNode("DicText").InnerText;
                        }
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                ISDLogger.Write2Log("从文件加载数据出错", ex.Message);
                return "";
            }
        }

        #endregion

        /// <summary>
        /// The dialog has no owner form. The result is returned as "1" for OK and "0" for anything
        /// else, so page script can test it as a string.
        /// </summary>
        public string ShowTipMessage(string tip)
        {
            TipMessageFrom frm = new TipMessageFrom(tip);
            frm.Text = "提示信息";
            if (frm.ShowDialog() == DialogResult.OK)
            {

                return "1";
            }
            else
                return "0";
            
        }
    }
}
