/*
 * Runs a question list hosted in a WebBrowser page: page script calls the public methods, and most
 * of them start a background thread that queries or changes questions on a remote service, then
 * report back by calling named script functions in the browser's document. Each call picks one of
 * two service paths from the boolean in _ht["isadmin"]. The admin path sends key/value forms
 * through ysUtility.SendRequest and checks message/header/statusID. The other path posts
 * hand-built XML to SubmitLayeringService endpoints under UrlConfig's base address and checks
 * Head/Success. Search stores its filter and paging array in _paras and the record total in
 * _allCount, which Load, PriorOne, NextOne, GoHistory and GoHistoryEx read later; results reach
 * the page through helpers that move onto the browser's UI thread with Invoke before calling
 * Document.InvokeScript.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;
using DrasaNix;
using ServiceDesktop.Controls;
using ServiceDesktop.Utils;
using System.Web;
using System.Text;
using System.Threading;

namespace ServiceDesktop.Plugins.U8QA.drasaNix
{
    /// <summary>
    /// Marked COM-visible so script in a hosted WebBrowser page can reach its public methods, most
    /// of which take only string arguments. Results travel back to the page as script calls made
    /// from worker threads, not as return values.
    /// </summary>
    [ComVisible(true)]
    public class FormQAListLayering : Form
    {
        /// <summary>
        /// Session values read by key. "isadmin" must hold a boxed bool, because it is unboxed with
        /// a cast and a missing key or another type throws. "servercode", "dogid", "operatorid" and
        /// "operatorname" hold encrypted strings that are decrypted again on each use.
        /// </summary>
        private Hashtable _ht = null;
        /// <summary>
        /// Browser whose document receives every callback. The workers check it for null before
        /// doing any work, and each script call is moved onto the thread that owns it.
        /// </summary>
        private WebBrowser _wb = null;
        /// <summary>
        /// Total record count from the last successful search. Load uses it to decide when to
        /// disable the Next button. It keeps its old value when a search reply carries no count.
        /// </summary>
        private int _allCount = 0;
        /// <summary>
        /// Last search arguments; only Search assigns it, as a nine-element string[] held as
        /// object. The indexes are: 0 state, 1 page index, 2 page size, 3 question code, 4 title, 5
        /// the filter sent as description, 6 submitter, 7 start date, 8 end date. It stays null
        /// until Search runs, and DoSearch and GoHistoryEx change its elements in place.
        /// </summary>
        private object _paras = null;
        /// <summary>
        /// Used only by Reply, which passes it the related question number and the reply text.
        /// </summary>
        private U8QAView _view;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only stores the collaborators, without checking them; nothing is fetched until a public
        /// method is called.
        /// </summary>
        public FormQAListLayering(Hashtable ht, WebBrowser wb, U8QAView view)
        {
            InitializeComponent();
            _ht = ht;
            _wb = wb;
            _view = view;
        }

        /// <summary>
        /// Runs the stored search again on a new background thread with the same page and filters,
        /// and does nothing before the first Search. The same array object is passed on, so any
        /// page-size correction DoSearch made last time is used again.
        /// </summary>
        public void GoHistory()
        {
            if (_paras != null)
            {                
                Thread thread = new Thread(new ParameterizedThreadStart(DoSearch));
                thread.IsBackground = true;
                thread.Start(_paras);
            }
        }

        /// <summary>
        /// Runs the stored search again with a new state and date range, going back to page 1. The
        /// string[] in _paras is cast to object[] through array covariance; this works because only
        /// strings are written back. The writes change _paras itself, so Load, PriorOne and NextOne
        /// see the new filter afterwards. An error before the thread starts is only logged.
        /// </summary>
        public void GoHistoryEx(string index, string sDate, string eDate)
        {
            if (_paras != null)
            {
                try
                {
                    object[] paras = (object[])_paras;
                    paras[0] = index;
                    // The page index is reset to "1" because the new filter may give fewer pages
                    // than the page that was showing.
                    paras[1] = "1";
                    paras[7] = sDate;
                    paras[8] = eDate;
                    Thread thread = new Thread(new ParameterizedThreadStart(DoSearch));
                    thread.IsBackground = true;
                    thread.Start(_paras);
                }
                catch (Exception e)
                {
                    ISDLogger.Write2Log("GoHistoryEx", e.Message);
                }
            }
        }
        /// <summary>
        /// Lets page script show a message box through MessageBoxEx.
        /// </summary>
        public void MessageFrame(string message)
        {
            MessageBoxEx.Show(message);
        }
        /// <summary>
        /// Entry point for a new query from the page. The nine values are stored in _paras before
        /// the thread starts, so the worker and later navigation calls share one array object.
        /// </summary>
        public void Search(string state, string pageindex, string countperpage, string qcode, string qtitle, string qstate, string qsubmit, string sdate, string edate)
        {
            _paras = new string[] { state, pageindex, countperpage, qcode, qtitle, qstate, qsubmit, sdate, edate };
            // Background threads do not keep the application alive when it closes, so a request
            // still running is abandoned on exit.
            Thread thread = new Thread(new ParameterizedThreadStart(DoSearch));
            thread.IsBackground = true;
            thread.Start(_paras);
        }
        /// <summary>
        /// Worker for Search, GoHistory and GoHistoryEx. It clears and refills the page's table
        /// with one {DAT} row per question, sends the filters back through SetFilter, calls
        /// BindSearchContent and reports paging through {OVA}. The finally block sends {END} after
        /// success, failure or an exception, so the page can leave its busy state. A non-numeric
        /// page size throws from int.Parse and ends in the log followed by {END}.
        /// </summary>
        private void DoSearch(object paras)
        {
            if (_wb != null)
            {
                try
                {
                    // The isadmin flag picks the form-based service; the else branch posts XML to
                    // SubmitLayeringService. The admin branch first sends {ADM} so the page knows
                    // which kind of list it is getting.
                    if ((bool)_ht["isadmin"])
                    {
                        ///管理员状态
                        DoSearchCallback(new object[] { "SearchCallback", "{ADM}" });

                        string[] p = (string[])paras;
                        // A page size of zero or less becomes "20". The write goes into the shared
                        // array, so later paging arithmetic in Load, PriorOne and NextOne reads
                        // the corrected value. For example, a page size of "0" is stored and sent
                        // as "20".
                        if (int.Parse(p[2]) <= 0)
                        {
                            p[2] = "20";
                        }
                        // Builds the form fields, including the decrypted service credentials,
                        // then sends request type 6. The reply must be XML with a
                        // message/header/statusID node; if that node is missing, InnerText on null
                        // throws and the outer catch handles it.
                        Dictionary<string, string> dict = GetParasData(p);
                        string response = ysUtility.SendRequest(6, dict);

                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.LoadXml(response);
                        XmlNode nqueryresult = xmldoc.SelectSingleNode("message/header/statusID");
                        // Status 043005 is handled as an empty result: the table is cleared and
                        // the pager is told page 1 of 1 with 0 records, echoing the state and page
                        // size. _allCount is not changed on this path.
                        if (nqueryresult.InnerText == "043005")
                        {
                            DeleteRows();
                            DoSearchCallback(new object[] { "SearchCallback", "{OVA}", p[0], 1, p[2], 1, 0 });
                        }
                        else if (nqueryresult.InnerText.ToLower() == "true")
                        {
                            // Rows are cleared only after an accepted reply, so a failed query
                            // leaves the previous page on screen.
                            DeleteRows();
                            // Each matching element becomes one row. A missing child element makes
                            // SelectSingleNode return null, and the InnerText read then throws,
                            // which skips the remaining rows and the paging callbacks.
                            XmlNodeList xmlNodeList = xmldoc.SelectNodes("message/body/bodyContent/recordList/questiton");
                            foreach (object objectNode in xmlNodeList)
                            {
                                XmlNode xn = (XmlNode)objectNode;
                                string qCode = xn.SelectSingleNode("questionCode").InnerText;
                                string qTitle = xn.SelectSingleNode("questionTitle").InnerText;
                                string qState = xn.SelectSingleNode("questionCurrentStatusName").InnerText;
                                string qBDate = xn.SelectSingleNode("submitTime").InnerText;
                                if (!string.IsNullOrEmpty(qBDate))
                                {
                                    // Dates are reformatted with a line break between date and
                                    // time so the cell shows two lines. Convert.ToDateTime parses
                                    // with the current culture and throws on text it cannot read.
                                    qBDate = Convert.ToDateTime(qBDate).ToString("yyyy-MM-dd \r\nHH:mm:ss");
                                }
                                string qBUser = xn.SelectSingleNode("contacterName").InnerText;
                                string qEDate = xn.SelectSingleNode("closeTime").InnerText;
                                if (!string.IsNullOrEmpty(qEDate))
                                {
                                    qEDate = Convert.ToDateTime(qEDate).ToString("yyyy-MM-dd \r\nHH:mm:ss");
                                }
                                string opt = xn.SelectSingleNode("questionCurrentStatusID").InnerText;
                                // Action flags default to 0 when the status id is empty. Otherwise
                                // GetOpParams turns the status code into a bit set, sent as
                                // decimal text; status 014005, for example, is sent as "16".
                                int popt = 0;
                                if (!string.IsNullOrEmpty(opt))
                                {
                                    popt = GetOpParams(opt);
                                }
                                // The {DAT} arguments follow the tag in this order: code, title,
                                // status name, submit time, contact name, close time, flags.
                                DoSearchCallback(new object[] { "SearchCallback", "{DAT}", qCode, qTitle, qState, qBDate, qBUser, qEDate, popt.ToString() });
                            }

                            // The page and record totals are read after the rows are drawn, so if
                            // these nodes are missing the rows stay on screen but no {OVA} is
                            // sent.
                            string allPageCount = xmldoc.SelectSingleNode("message/body/bodyContent/allPageCount").InnerText;
                            string allRecordCount = xmldoc.SelectSingleNode("message/body/bodyContent/allRecordCount").InnerText;

                            //设置搜索数据
                            DoSearchCallback(new object[] { "SetFilter", ValidateNullString(p[3]), ValidateNullString(p[4]), ValidateNullString(p[5])
                                                                           , ValidateNullString(p[6]), ValidateNullString(p[7]), ValidateNullString(p[8])});
                            // SetFilter has just sent filters 3 to 8 back to the page with nulls
                            // replaced by empty strings, so the page's filter boxes match what was
                            // queried. BindSearchContent runs before {OVA} on both branches.
                            BindSearchContent();

                            // The {OVA} arguments are state, page index, page size, page count and
                            // record count, each made null-safe.
                            DoSearchCallback(new object[] { "SearchCallback", "{OVA}", ValidateNullString(p[0]), ValidateNullString(p[1]), ValidateNullString(p[2])
                                                                                , ValidateNullString(allPageCount), ValidateNullString(allRecordCount) });
                            // In this branch _allCount is updated after the pager call, and only
                            // when the count text is non-empty; Convert.ToInt32 throws on
                            // non-numeric text.
                            if (!string.IsNullOrEmpty(allRecordCount))
                            {
                                _allCount = Convert.ToInt32(allRecordCount);
                            }
                        }
                        else
                        {
                            // Any other status counts as failure and the service's errorMessage is
                            // shown. No rows are removed and nothing is logged on this path.
                            XmlNode xnroot = xmldoc.SelectSingleNode("message/header/errorMessage");
                            MessageBoxEx.Show("查询数据失败。" + xnroot.InnerText);
                        }
                    }
                    else
                    {
                        // The non-admin branch applies the same page-size rule to the same shared
                        // array.
                        string[] p = (string[])paras;
                        if (int.Parse(p[2]) <= 0)
                        {
                            p[2] = "20";
                        }

                        // The page's state code becomes a quoted list of QS codes and is inserted
                        // into QuestionState without HTML encoding. Null code, title and
                        // description filters become empty strings before encoding.
                        string state = GetIssueStatusLayering(p[0].Trim());
                        string pageindex = p[1];
                        string pagesize = p[2];
                        string qstate = (string)p[5] != null ? p[5] : "";
                        string qid = (string)p[3] != null ? p[3] : "";
                        string sdate = p[7];
                        string edate = p[8];
                        string qtitle = (string)p[4] != null ? p[4] : "";
                        // Endpoint for the paged question list on SubmitLayeringService.
                        string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetQuestionList";
                        // Request body for GetQuestionList. Placeholders {5} and {6} hold whole
                        // SubmitDate1 and SubmitDate2 elements, so an empty date leaves the
                        // element out instead of sending an empty one. {7} is the submitter and
                        // {9} the service sign, both decrypted from _ht with DESDecryptOfGB2312.
                        string paras1 =
@"<GetQuestionListRequestData xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service"" 
xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""><Body>
<Description>{0}</Description>
<PageIndex>{1}</PageIndex>
<PageSize>{2}</PageSize>
<QuestionNumber>{3}</QuestionNumber>
<QuestionState>{4}</QuestionState>
<ServiceSign>{9}</ServiceSign>
{5}
{6}
<Submitter>{7}</Submitter>
<Title>{8}</Title>
</Body></GetQuestionListRequestData>";
                        // User-typed text (description, code and title) is HTML-encoded so
                        // characters such as < and & cannot break the XML. The page index, page
                        // size and dates are inserted as given.
                        string parasdata = string.Format(paras1, HttpUtility.HtmlEncode(qstate)
                            , pageindex
                            , pagesize
                            , HttpUtility.HtmlEncode(qid)
                            , state
                            , !string.IsNullOrEmpty(sdate) ? "<SubmitDate1>" + sdate + "</SubmitDate1>" : ""
                            , !string.IsNullOrEmpty(edate) ? "<SubmitDate2>" + edate + "</SubmitDate2>" : ""
                            , EncryptHelper.DESDecryptOfGB2312((string)_ht["operatorid"], DESService.DES_Key)
                            , HttpUtility.HtmlEncode(qtitle)
                            , EncryptHelper.DESDecryptOfGB2312((string)_ht["servercode"], DESService.DES_Key));
                        string response = Utility.PostRequest(url, parasdata, 5000);

                        XmlDocument xmldoc = new XmlDocument();
                        try
                        {
                            // Both namespace declarations and every i:nil attribute are stripped
                            // so the plain XPath paths below match without a namespace manager. A
                            // reply that still fails to parse is thrown again with the raw
                            // response as its message, which the outer catch logs.
                            xmldoc.LoadXml(response.Replace(@"xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""", "").Replace(@"xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service""", "").Replace(@"i:nil=""true""", ""));
                        }
                        catch 
                        {
                            throw new Exception(response);
                        }
                        // Success is the text "true" in any letter case; a missing Success node
                        // counts as failure.
                        XmlNode flag = xmldoc.SelectSingleNode(@"GetQuestionListResponseData/Head/Success");
                        if (flag != null && flag.InnerText.ToLower() == "true")
                        {
                            DeleteRows();
                            // Rows are built the same way as in the admin branch, but with this
                            // service's element names and GetOpParamsLayering. That method always
                            // adds the 0x1000 bit, so these flags never equal admin ones.
                            XmlNodeList xmlNodeList = xmldoc.SelectNodes(@"GetQuestionListResponseData/Body/Questions/QuestionSimple");
                            foreach (object objectNode in xmlNodeList)
                            {
                                XmlNode xn = (XmlNode)objectNode;
                                string qCode = xn.SelectSingleNode("QuestionNumber").InnerText;
                                string qTitle = xn.SelectSingleNode("Title").InnerText;
                                string qState = xn.SelectSingleNode("State").InnerText;
                                string qBDate = xn.SelectSingleNode("SubmitDate").InnerText;
                                if (!string.IsNullOrEmpty(qBDate))
                                {
                                    qBDate = Convert.ToDateTime(qBDate).ToString("yyyy-MM-dd \r\nHH:mm:ss");
                                }
                                string qBUser = xn.SelectSingleNode("SubmitterName").InnerText;
                                string qEDate = xn.SelectSingleNode("CloseDate").InnerText;
                                if (!string.IsNullOrEmpty(qEDate))
                                {
                                    qEDate = Convert.ToDateTime(qEDate).ToString("yyyy-MM-dd \r\nHH:mm:ss");
                                }
                                string opt = xn.SelectSingleNode("StateId").InnerText;
                                int popt = 0;
                                if (!string.IsNullOrEmpty(opt))
                                {
                                    popt = GetOpParamsLayering(opt);
                                }
                                DoSearchCallback(new object[] { "SearchCallback", "{DAT}", qCode, qTitle, qState, qBDate, qBUser, qEDate, popt.ToString() });
                            }

                            string allPageCount = xmldoc.SelectSingleNode(@"GetQuestionListResponseData/Body/PageCount").InnerText;
                            string allRecordCount = xmldoc.SelectSingleNode(@"GetQuestionListResponseData/Body/AllRecordCount").InnerText;

                            //设置搜索数据
                            DoSearchCallback(new object[] { "SetFilter", string.IsNullOrEmpty(p[3]) ? "" : p[3]
                                                                           , string.IsNullOrEmpty(p[4]) ? "" : p[4]
                                                                           , string.IsNullOrEmpty(p[5]) ? "" : p[5]
                                                                           , string.IsNullOrEmpty(p[6]) ? "" : p[6]
                                                                           , string.IsNullOrEmpty(p[7]) ? "" : p[7]
                                                                           , string.IsNullOrEmpty(p[8]) ? "" : p[8]});
                            // Here _allCount is set before BindSearchContent and the pager call,
                            // the reverse of the admin branch's order.
                            if (!string.IsNullOrEmpty(allRecordCount))
                            {
                                _allCount = Convert.ToInt32(allRecordCount);
                            }
                            BindSearchContent();

                            DoSearchCallback(new object[] { "SearchCallback", "{OVA}", p[0], p[1], p[2], allPageCount, allRecordCount });
                        }
                        else
                        {
                            // On failure Head/Message is shown and logged. If that node is
                            // missing, the read throws and the catch logs the exception instead.
                            XmlNode xnroot = xmldoc.SelectSingleNode("GetQuestionListResponseData/Head/Message");
                            MessageBoxEx.Show("查询数据失败。" + xnroot.InnerText);
                            ISDLogger.Write2Log("历史问题查询", xnroot.InnerText);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including the parse failures thrown again above, is only
                    // logged here; the user sees no message box for it.
                    ISDLogger.Write2Log("历史问题查询", ex.Message);
                }
                finally
                {
                    // {END} follows every outcome, but only inside the _wb null check, so nothing
                    // is sent when there is no browser.
                    DoSearchCallback(new object[] { "SearchCallback", "{END}" });
                } 
            }
        }

        /// <summary>
        /// Turns null and empty into "" so script arguments are never null.
        /// </summary>
        private string ValidateNullString(string value)
        {
            return string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Takes an object[] whose element 0 is the script function name and whose other elements
        /// are its arguments: {"SearchCallback", "{END}"} calls SearchCallback("{END}"). Off the UI
        /// thread it calls itself again through Invoke, which waits until the UI thread has run it.
        /// The array is wrapped in a new object[] because Invoke's params array would otherwise
        /// spread its elements into separate arguments, which does not fit the one-parameter
        /// Action&lt;object&gt;.
        /// </summary>
        private void DoSearchCallback(object para)
        {
            if (!_wb.InvokeRequired)
            {
                object[] arrys = (object[])para;
                object[] data = new object[arrys.Length - 1];
                Array.Copy(arrys, 1, data, 0, arrys.Length - 1);
                _wb.Document.InvokeScript(arrys[0].ToString(), data);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoSearchCallback), new object[] { para });
            }
        }
        /// <summary>
        /// Calls the page's BindSearchContent with no arguments, moving onto the UI thread in the
        /// same way.
        /// </summary>
        private void BindSearchContent()
        {
            if (!_wb.InvokeRequired)
            {
                _wb.Document.InvokeScript("BindSearchContent");
            }
            else
            {
                _wb.Invoke(new Action(BindSearchContent));
            }
        }
        /// <summary>
        /// Maps the nine search values onto the named fields of request type 6. Like every form
        /// built here, it starts with the same four identity fields: the decrypted server code, the
        /// decrypted dog id re-encrypted by RSAHelper, and two fixed system values. The code, title
        /// and description filters are trimmed, with null turned into empty; the dates, page index
        /// and page size go in unchanged. Dictionary.Add throws on a repeated key, so each key is
        /// added once.
        /// </summary>
        private Dictionary<string, string> GetParasData(string[] paras)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            dict.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));
            dict.Add("externalSystemsCode", "916");
            dict.Add("externalSystemsName", "ISD");
            // GetIssueStatus expands the state into a comma list of status codes.
            dict.Add("questionStatus", GetIssueStatus(paras[0].Trim()));
            dict.Add("drasaNixQuestionCode", (string)paras[3] != null ? paras[3].Trim() : string.Empty);
            dict.Add("questionTitle", (string)paras[4] != null ? paras[4].Trim() : string.Empty);
            dict.Add("submitStartTime", paras[7]);
            dict.Add("submitEndTime", paras[8]);
            dict.Add("questionDescription", (string)paras[5] != null ? paras[5].Trim() : string.Empty);
            // Admins filter by a submitter name typed on the page. Other users are limited to
            // their own decrypted operator id, and the page's submitter box is not used for them.
            if ((bool)_ht["isadmin"])
            {
                ///管理人员查询
                dict.Add("submitterUserName", (string)paras[6] != null ? paras[6].Trim() : string.Empty);
            }
            else
            {
                dict.Add("submitterUserID", DESService.DESDeCode(_ht["operatorid"].ToString(), DESService.DES_Key));
            }
            dict.Add("pageIndex", paras[1]);
            dict.Add("pageSize", paras[2]);
            return dict;
        }
        /// <summary>
        /// Single-record variant used by PriorOne and NextOne. With pageSize fixed at 1, pageIndex
        /// pn is the absolute position of the record. The question-code filter is left empty
        /// here and set by the callers.
        /// </summary>
        private Dictionary<string, string> GetParasData(string questionstatus, string title, string starttime, string endtime, string description, string submitter, int pn)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            dict.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));
            dict.Add("externalSystemsCode", "916");
            dict.Add("externalSystemsName", "ISD");
            dict.Add("questionStatus", GetIssueStatus(questionstatus.Trim()));
            dict.Add("drasaNixQuestionCode", string.Empty);
            dict.Add("questionTitle", (string)title != null ? title.Trim() : string.Empty);
            dict.Add("submitStartTime", starttime);
            dict.Add("submitEndTime", endtime);
            dict.Add("questionDescription", (string)description != null ? description.Trim() : string.Empty);
            if ((bool)_ht["isadmin"])
            {
                ///管理人员查询
                dict.Add("submitterUserName", (string)submitter != null ? submitter.Trim() : string.Empty);
            }
            else
            {
                dict.Add("submitterUserID", DESService.DESDeCode(_ht["operatorid"].ToString(), DESService.DES_Key));
            }
            // pn is sent as given; with pageSize "1" the service receives the record's position
            // directly.
            dict.Add("pageIndex", pn.ToString());
            dict.Add("pageSize", "1");
            return dict;
        }
        /// <summary>
        /// Expands a page state into the status codes to search. "1" gives 12 codes, "3" gives the
        /// other 3 (014004, 014005, 014011), and any other value, including "0", gives all 15. The
        /// two partial lists together make up the full one.
        /// </summary>
        private string GetIssueStatus(string state)
        {
            string info = "";
            switch (state)
            {
                case "1":
                    info = "014001,014002,014003,014006,014007,014008,014009,014010,014012,014013,014014,014015";
                    break;
                case "3":
                    info = "014004,014005,014011";
                    break;
                default:
                    info = "014001,014002,014003,014004,014005,014006,014007,014008,014009,014010,014011,014012,014013,014014,014015";
                    break;
            }
            return info;
        }

        /// <summary>
        /// Builds the row action bit set from an admin status code: 0x0001 for the seven codes in
        /// the first list, 0x0010 for 014005 and 0x0100 for 014004, so each listed code gets one
        /// bit. The first test is a substring search in the comma-joined text. 014001 matches none
        /// of the tests and gives 0.
        /// </summary>
        private int GetOpParams(string state)
        {
            int p = 0;
            if ("014002,014003,014006,014007,014009,014013,014014".Contains(state.Trim()))
            {
                p = p | 0x0001;
            }
            if ("014005" == state.Trim())
            {
                p = p | 0x0010;
            }
            if ("014004" == state.Trim())
            {
                p = p | 0x0100;
            }
            return p;
        }
        /// <summary>
        /// Does the same for QS codes: 0x0001 for QS001 or QS002, 0x0010 for QS003, and 0x1000
        /// every time. So QS003 gives 0x1010, sent as "4112", and QS004 gives 0x1000, sent as
        /// "4096".
        /// </summary>
        private int GetOpParamsLayering(string state)
        {
            int p = 0;
            if ("QS001,QS002".Contains(state.Trim()))
            {
                p = p | 0x0001;
            }
            if ("QS003" == state.Trim())
            {
                p = p | 0x0010;
            }
            p = p | 0x1000;
            return p;
        }
        /// <summary>
        /// Returns single-quoted, comma-separated QS codes for the QuestionState element. "1" gives
        /// QS001 and QS002, "3" gives QS003 and QS004, and "0" or any other value gives all four.
        /// The caller trims the state first, so a null state throws before this runs.
        /// </summary>
        private string GetIssueStatusLayering(string state)
        {
            string info = "";
            switch (state)
            {
                case "0":
                    info = "'QS001','QS002','QS003','QS004'";
                    break;
                case "1":
                    info = "'QS001','QS002'";
                    break;
                case "3":
                    info = "'QS003','QS004'";
                    break;
                default:
                    info = "'QS001','QS002','QS003','QS004'";
                    break;
            }
            return info;
        }

        #region Load
        /// <summary>
        /// Opens one question in detail. row is the question's 1-based row on the current page and
        /// is used only to decide whether Previous and Next should be disabled.
        /// </summary>
        public void Load(string questionID,string row)
        {
            Thread thread = new Thread(new ParameterizedThreadStart(DoLoad));
            thread.IsBackground = true;
            thread.Start(new string[] { questionID,row});
        }
        /// <summary>
        /// Sends a series of LoadCallback calls tagged {HIS} (one per history step), {GRA}
        /// (progress dates and stage), {DAT} (question fields) and {ATT} (attachments), plus {BUT},
        /// {REP} and {QRP} in some states, and finally {END}. On both paths the flow history loads
        /// before the details, because supplements collected from the flow are appended to the
        /// description text. The two stages have separate try blocks, so details still load after
        /// the flow stage fails.
        /// </summary>
        private void DoLoad(object para)
        {
            if (_wb != null)
            {
                if ((bool)_ht["isadmin"])
                {
                    #region 由服务平台查询问题详情信息
                    //客户对提交问题的补充描述
                    StringBuilder supplements = new StringBuilder();
                    try
                    {
                        #region 加载流程信息
                        string[] paras = (string[])para;
                        string qid = paras[0];
                        int row = Convert.ToInt32(paras[1]);
                        // Request type 5 carries only the identity fields and the question code.
                        Dictionary<string, string> dict = GetParas_Load(qid);
                        string response = ysUtility.SendRequest(5, dict);

                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.LoadXml(response);

                        // Works out the opened question's position in the whole result. With page
                        // 3, page size 20 and row 5, rm is 20 × 2 + 5 = 45; if the last search
                        // reported 45 records, Next is disabled. Previous is disabled when rm is 1
                        // or less. _paras is read without a null check on this path, so a Load
                        // before any Search throws here and is reported as a flow failure.
                        object[] localparas = (object[])_paras;
                        int currentpindex = Convert.ToInt32(localparas[1]);
                        int pagesize = Convert.ToInt32(localparas[2]);

                        int rm = pagesize * (currentpindex - 1) + row;
                        if (rm >= _allCount)
                        {
                            DoDisableNextButton();
                        }
                        if (rm <= 1)
                        {
                            DoDisablePreButton();
                        }

                        XmlNode nqueryresult = xmldoc.SelectSingleNode("message/header/statusID");
                        // Only status 043001 counts as success for this request.
                        if (nqueryresult.InnerText.ToLower() == "043001")
                        {
                            XmlNodeList xnl = xmldoc.SelectNodes("message/body/bodyContent/recordList/questionDeal");
                            if (xnl != null && xnl.Count > 0)
                            {
                                string sDate = "";
                                string eDate = "";
                                string rDate = "";
                                string s = "";
                                // Walks the flow records in the order returned. sDate keeps the
                                // time of the first 014001 or 014002 step and eDate the time of
                                // the first of the ten listed steps. rDate gets the time of the
                                // last 014004, 014005 or 014011 step, which also fills eDate if
                                // nothing earlier did. s ends as the last non-empty status id.
                                foreach (object xn in xnl)
                                {
                                    XmlNode xn1 = (XmlNode)xn;
                                    string time = xn1["theEntTime"].InnerText;
                                    if (!string.IsNullOrEmpty(time))
                                    {
                                        // History times use a single-line format, unlike the
                                        // two-line format in the list view.
                                        time = Convert.ToDateTime(time).ToString("yyyy-MM-dd HH:mm:ss");
                                    }
                                    string stateid = xn1["questionStateID"].InnerText;
                                    string submit = GetCustomerDescription(stateid);
                                    if (string.IsNullOrEmpty(sDate) && (stateid == "014001" || stateid == "014002"))
                                    {
                                        sDate = time;
                                    }
                                    if (string.IsNullOrEmpty(eDate)
                                        && (stateid == "014003" || stateid == "014006" || stateid == "014007" || stateid == "014008" || stateid == "014009" || stateid == "014010"
                                        || stateid == "014012" || stateid == "014013" || stateid == "014014" || stateid == "014015"))
                                    {
                                        eDate = time;
                                    }
                                    
                                    if (stateid == "014005" || stateid == "014004" || stateid =="014011")
                                    {
                                        rDate = time;
                                        if (string.IsNullOrEmpty(eDate))
                                        {
                                            eDate = rDate;
                                        }
                                    }
 
                                    // A record with an empty status id is treated as a customer
                                    // supplement. Its handleOpinion text is HTML-encoded and
                                    // appended after a <br/> and its time, and it gets no {HIS}
                                    // entry.
                                    if (!string.IsNullOrEmpty(stateid))
                                    {
                                        s = stateid;
                                    }
                                    else
                                    {
                                        if (xn1["handleOpinion"] != null && xn1["handleOpinion"].InnerText != string.Empty)
                                        { 
                                            supplements.Append("<br/>");
                                            supplements.Append(time);
                                            supplements.Append(" 补充描述：<br/>");
                                            supplements.Append(HttpUtility.HtmlEncode(xn1["handleOpinion"].InnerText));
                                        }
                                    }
                                    //已提交
                                    if (!string.IsNullOrEmpty(stateid))
                                    {
                                        // {HIS} carries the step time and the customer-facing text
                                        // from GetCustomerDescription. After the loop, {GRA} sends
                                        // the three dates and the stage from GetCurrentStatus.
                                        // Both are skipped when the reply has no questionDeal
                                        // records.
                                        DoLoadCallback(new object[] { "{HIS}", time, submit });
                                    }
                                }
                                //进度条
                                DoLoadCallback(new object[] { "{GRA}", sDate, eDate, rDate, GetCurrentStatus(s) });
                            }
                        }
                        else
                        {
                            // A non-success status shows errorMessage; if that node is missing,
                            // the catch shows the exception instead.
                            XmlNode xnroot = xmldoc.SelectSingleNode("message/header/errorMessage");
                            MessageBoxEx.Show("处理流程加载失败。" + xnroot.InnerText);                 
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show("处理流程加载失败。" + ex.Message);
                        ISDLogger.Write2Log("处理流程加载失败", ex.Message);
                    }
                    // The second stage for admins fetches the question details with request type
                    // 4, then runs the related-question check. Its finally sends the {END} that
                    // closes the whole load.
                    try
                    {
                        #region 加载问题信息
                        string[] paras = (string[])para;
                        string qid = paras[0];
                        Dictionary<string, string> dict = GetParas_Load(qid);
                        string response = ysUtility.SendRequest(4, dict);

                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.LoadXml(response);
                        XmlNode nqueryresult = xmldoc.SelectSingleNode("message/header/statusID");
                        if (nqueryresult.InnerText.ToLower() == "043001")
                        {
                            // Each of these nodes must exist; otherwise InnerText on null throws
                            // and the remaining callbacks of this stage are skipped.
                            string sUser = xmldoc.SelectSingleNode("message/body/bodyContent/submitterName").InnerText;
                            string sDate = xmldoc.SelectSingleNode("message/body/bodyContent/firstSubmitTime").InnerText;
                            if (!string.IsNullOrEmpty(sDate))
                            {
                                sDate = Convert.ToDateTime(sDate).ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            string sStateid = xmldoc.SelectSingleNode("message/body/bodyContent/currentProblemStateID").InnerText;
                            string sState = xmldoc.SelectSingleNode("message/body/bodyContent/currentProblemStateName").InnerText;
                            string sContacter = xmldoc.SelectSingleNode("message/body/bodyContent/contacterName").InnerText;
                            string sTel = xmldoc.SelectSingleNode("message/body/bodyContent/contacterTel").InnerText;
                            string sEMail = xmldoc.SelectSingleNode("message/body/bodyContent/contacterEmail").InnerText;
                            string sVer = xmldoc.SelectSingleNode("message/body/bodyContent/productVersionName").InnerText;
                            string sFile = xmldoc.SelectSingleNode("message/body/bodyContent/fieldName").InnerText;
                            string sMod = xmldoc.SelectSingleNode("message/body/bodyContent/moduleName").InnerText;
                            string sDb = xmldoc.SelectSingleNode("message/body/bodyContent/dbTypeName").InnerText;
                            string eDate = xmldoc.SelectSingleNode("message/body/bodyContent/closeTime").InnerText;
                            if (!string.IsNullOrEmpty(eDate))
                            {
                                eDate = Convert.ToDateTime(eDate).ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            // The description is encoded before the supplements are appended, so
                            // the supplements' own <br/> tags stay markup while the customer text
                            // in both parts is escaped.
                            string sDescription = HttpUtility.HtmlEncode(xmldoc.SelectSingleNode("message/body/bodyContent/questionDescription").InnerText);
                            sDescription = sDescription + supplements.ToString();//补充描述
                            string sSugg = string.Empty;
                            // A handling suggestion is read only for states 014004, 014005 and
                            // 014011; other states send an empty string.
                            if (sStateid == "014004" || sStateid == "014005" || sStateid == "014011")
                            {
                                sSugg = xmldoc.SelectSingleNode("message/body/bodyContent/handlingSuggestion").InnerText;
                            }

                            string sTitle = xmldoc.SelectSingleNode("message/body/bodyContent/questionTitle").InnerText;

                            // The {DAT} argument order is the same on both paths: code, submitter,
                            // submit time, state name, contact, phone, e-mail, version, field,
                            // module, database type, close time, description, suggestion, title.
                            DoLoadCallback(new object[] { "{DAT}", qid, sUser, sDate, sState, sContacter, sTel, sEMail, sVer, sFile, sMod, sDb, eDate, sDescription, sSugg ,sTitle });

                            XmlNodeList xnl = xmldoc.SelectNodes("message/body/bodyContent/files/file");
                            if (xnl != null && xnl.Count > 0)
                            {
                                // Each file element must have name and url children; the page gets
                                // one {ATT} per file.
                                foreach (object xn in xnl)
                                {
                                    XmlNode xn1 = (XmlNode)xn;
                                    string fName = xn1["name"].InnerText;
                                    string fUrl = xn1["url"].InnerText;
                                    DoLoadCallback(new object[] { "{ATT}", fName, fUrl });
                                }
                            }

                            //非问题解决
                            if (sStateid != "014005")
                            {
                                // {BUT} is sent for every state except 014005.
                                DoLoadCallback(new object[] { "{BUT}" });
                            }
                            //提交中 | 问题退回 | 问题回复 | 验证未通过|| 已退回
                            if (sStateid == "014001" || sStateid == "014004" || sStateid == "014005"
                                || sStateid == "014008" || sStateid == "014010" || sStateid == "014011"
                                || sStateid == "014012" || sStateid == "014015")
                            {
                                // {REP} is sent for the eight listed states. They include 014005,
                                // so that state gets {REP} without {BUT}.
                                DoLoadCallback(new object[] { "{REP}" });
                            }

                            #region Load原问题关联新问题
                            {
                                // Looks up a related question on SubmitLayeringService by this
                                // question's code. {QRP} is sent when there is no related number,
                                // when the lookup does not succeed, or when the related question's
                                // StateId is anything other than QS001 or QS002. A related
                                // question still in QS001 or QS002 therefore means no {QRP}.
                                string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetRelateQuestion";
                                string parasdata =
string.Format(@"<GetRelateQuestionRequestData xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service"" 
xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""><Body>
<YSQuestionNumber>{0}</YSQuestionNumber>
</Body></GetRelateQuestionRequestData>", qid);
                                string response1 = Utility.PostRequest(url, parasdata, 5000);
                                XmlDocument xmldoc2 = new XmlDocument();
                                try
                                {
                                    // Parsed with the same namespace stripping as the other
                                    // SubmitLayeringService replies. An exception thrown here is
                                    // reported as a failure to load the question details.
                                    xmldoc2.LoadXml(response1.Replace(@"xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""", "").Replace(@"xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service""", "").Replace(@"i:nil=""true""", ""));
                                }
                                catch
                                {
                                    throw new Exception(response1);
                                }
                                XmlNode flag1 = xmldoc2.SelectSingleNode(@"GetRelateQuestionResponseData/Head/Success");
                                if (flag1 != null && flag1.InnerText.ToLower() == "true")
                                {
                                    if (string.IsNullOrEmpty(xmldoc2.SelectSingleNode(@"GetRelateQuestionResponseData/Body/QuestionNumber").InnerText))
                                    {
                                        DoLoadCallback(new object[] { "{QRP}" });
                                    }
                                    else //查询问题状态
                                    {
                                        // Reuses url and parasdata to fetch the related question's
                                        // details by its number.
                                        url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetQuestionDetail";
                                        parasdata =
string.Format(@"<GetQuestionDetailRequestData xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service"" 
xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""><Body>
<QuestionNumber>{0}</QuestionNumber>
</Body></GetQuestionDetailRequestData>", xmldoc2.SelectSingleNode(@"GetRelateQuestionResponseData/Body/QuestionNumber").InnerText);
                                        response1 = Utility.PostRequest(url, parasdata, 5000);
                                        XmlDocument xmlDetail = new XmlDocument();
                                        try
                                        {
                                            xmlDetail.LoadXml(response1.Replace(@"xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""", "").Replace(@"xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service""", "").Replace(@"i:nil=""true""", ""));
                                        }
                                        catch
                                        {
                                            throw new Exception(response1);
                                        }
                                        XmlNode flag2 = xmlDetail.SelectSingleNode(@"GetQuestionDetailResponseData/Head/Success");
                                        // If this detail call itself reports failure, no {QRP} is
                                        // sent.
                                        if (flag2 != null && flag2.InnerText.ToLower() == "true")
                                        {
                                            XmlNode Question = xmlDetail.SelectSingleNode(@"GetQuestionDetailResponseData/Body/Question");
                                            string stateID = Question.SelectSingleNode("StateId").InnerText;
                                            if (stateID != "QS001" && stateID != "QS002")
                                            {
                                                DoLoadCallback(new object[] { "{QRP}" });
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    DoLoadCallback(new object[] { "{QRP}" });
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            XmlNode xnroot = xmldoc.SelectSingleNode("message/header/errorMessage");
                            MessageBoxEx.Show("问题信息加载失败。" + xnroot.InnerText);                    
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show("问题信息加载失败。" + ex.Message);
                        ISDLogger.Write2Log("问题信息加载失败", ex.Message);
                    }
                    finally
                    {
                        // {END} closes the load on the admin path whatever happened in either
                        // stage.
                        DoLoadCallback(new object[] { "{END}" });
                    } 
                    #endregion
                }
                else
                {
                    //问题编码
                    string qNumber = ((string[])para)[0];
                    //客户对提交问题的补充描述
                    StringBuilder supplements = new StringBuilder();

                    // Unlike the admin path, the button checks are skipped when no search has
                    // stored _paras.
                    int row = Convert.ToInt32(((string[])para)[1]);
                    object[] localparas = (object[])_paras;
                    if (localparas != null)
                    {
                        int currentpindex = Convert.ToInt32(localparas[1]);
                        int pagesize = Convert.ToInt32(localparas[2]);

                        int rm = pagesize * (currentpindex - 1) + row;
                        if (rm >= _allCount)
                        {
                            DoDisableNextButton();
                        }
                        if (rm <= 1)
                        {
                            DoDisablePreButton();
                        }
                    }

                    #region 加载流程信息
                    try
                    {
                        //问题流程
                        string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetQuestionFlow";
                        // GetQuestionFlow request for this question number, which is inserted
                        // without encoding.
                        string parasdata =
string.Format(@"<GetQuestionFlowRequestData xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service"" 
xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""><Body>
<QuestionNumber>{0}</QuestionNumber>
</Body></GetQuestionFlowRequestData>", qNumber);
                        string response = Utility.PostRequest(url, parasdata, 5000);
                        XmlDocument xmldoc = new XmlDocument();
                        try
                        {
                            xmldoc.LoadXml(response.Replace(@"xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""", "").Replace(@"xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service""", "").Replace(@"i:nil=""true""", ""));
                        }
                        catch
                        {
                            throw new Exception(response);
                        }
                        XmlNode flag = xmldoc.SelectSingleNode(@"GetQuestionFlowResponseData/Head/Success");
                        if (flag != null && flag.InnerText.ToLower() == "true")
                        {
                            // Applies the same date rules to operation ids. sDate is the first
                            // OP001 time and eDate the first OP002 or OP004 time. rDate is the
                            // last OP003 or OP005 time and also fills eDate if it is still empty.
                            // s is the last id other than OP000.
                            string sDate = "";
                            string eDate = "";
                            string rDate = "";
                            string s = "";

                            XmlNodeList xnl = xmldoc.SelectNodes("GetQuestionFlowResponseData/Body/QuestionFlows/QuestionFlow");
                            foreach (object objectNode in xnl)
                            {
                                XmlNode xn = (XmlNode)objectNode;
                                string time = xn.SelectSingleNode("OperationTime").InnerText;
                                string state = xn.SelectSingleNode("OperationId").InnerText;
                                if (!string.IsNullOrEmpty(time))
                                {
                                    time = Convert.ToDateTime(time).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                string submit = GetCustomerDescriptionLayering(state);
                                if (string.IsNullOrEmpty(sDate) && state == "OP001")
                                {
                                    sDate = time;
                                }
                                if (string.IsNullOrEmpty(eDate)
                                    && (state == "OP002" || state == "OP004"))
                                {
                                    eDate = time;
                                }
                                if (state == "OP003" || state == "OP005")
                                {
                                    rDate = time;
                                    if (string.IsNullOrEmpty(eDate))
                                    {
                                        eDate = rDate;
                                    }
                                }

                                // OP000 steps are supplements: their Memo text is encoded and
                                // appended to the description, and they get no {HIS} line.
                                // Appending needs a Memo child; without one the read throws and
                                // the flow stage fails.
                                if (state != "OP000")
                                {
                                    s = state;
                                }
                                else
                                {
                                    if (xn.SelectSingleNode("OperationId") != null && xn.SelectSingleNode("OperationId").InnerText != string.Empty)
                                    {
                                        supplements.Append("<br/>");
                                        supplements.Append(time);
                                        supplements.Append(" 补充描述：<br/>");
                                        supplements.Append(HttpUtility.HtmlEncode(xn.SelectSingleNode("Memo").InnerText));
                                    }
                                }
                                //已提交
                                if (state != "OP000")
                                {
                                    DoLoadCallback(new object[] { "{HIS}", time, submit });
                                }
                            }
                            // {GRA} is sent even when there are no flow records, with empty dates
                            // and the stage "1" that GetCurrentStatusLayering returns for an empty
                            // id. This differs from the admin path, which skips {GRA} in that
                            // case.
                            DoLoadCallback(new object[] { "{GRA}", sDate, eDate, rDate, GetCurrentStatusLayering(s) });                            

                        }
                        else
                        {
                            // A failed flow reply is shown and logged; the details stage still
                            // runs.
                            string msg = xmldoc.SelectSingleNode(@"GetQuestionFlowResponseData/Head/Message").InnerText;
                            MessageBoxEx.Show("处理流程加载失败。" + msg);
                            ISDLogger.Write2Log("处理流程加载失败", msg);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show("处理流程加载失败。" + ex.Message);
                        ISDLogger.Write2Log("处理流程加载失败", ex.Message);
                    }
                    #endregion
                    try
                    {
                        #region 加载问题信息                        
                        //问题详细                        
                        string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetQuestionDetail";
                        // GetQuestionDetail request for the same question number.
                        string parasdata =
string.Format(@"<GetQuestionDetailRequestData xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service"" 
xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""><Body>
<QuestionNumber>{0}</QuestionNumber>
</Body></GetQuestionDetailRequestData>", qNumber);
                        string response = Utility.PostRequest(url, parasdata, 5000);
                        XmlDocument xmldoc = new XmlDocument();
                        try
                        {
                            xmldoc.LoadXml(response.Replace(@"xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""", "").Replace(@"xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service""", "").Replace(@"i:nil=""true""", ""));
                        }
                        catch
                        {
                            throw new Exception(response);
                        }
                        XmlNode flag = xmldoc.SelectSingleNode(@"GetQuestionDetailResponseData/Head/Success");
                        if (flag != null && flag.InnerText.ToLower() == "true")
                        {
                            XmlNode Question = xmldoc.SelectSingleNode(@"GetQuestionDetailResponseData/Body/Question");

                            // Version, field, module and database type arrive as ids and are
                            // turned into display text from local XML files. The field and module
                            // lookups also need the version id, because their files sit in a
                            // per-version folder. An unknown id gives an empty string.
                            string sUser = Question.SelectSingleNode("SubmitterName").InnerText;
                            string sDate = Question.SelectSingleNode("SubmitDate").InnerText;
                            string sState = Question.SelectSingleNode("State").InnerText;
                            string sContacter = Question.SelectSingleNode("Contacts").InnerText;
                            string sTel = Question.SelectSingleNode("Telephone").InnerText;
                            string sEMail = Question.SelectSingleNode("Email").InnerText;
                            string verId = Question.SelectSingleNode("Version").InnerText;
                            string sVer = GetVersionById(verId);
                            string fieldId = Question.SelectSingleNode("Field").InnerText;
                            string sFile = GetFieldById(verId, fieldId);
                            string modId = Question.SelectSingleNode("Module").InnerText;
                            string sMod = GetModuleById(verId, fieldId, modId);
                            string dbId = Question.SelectSingleNode("DbType").InnerText;
                            string sDb = GetDbTypeById(dbId);
                            // CloseDate and SubmitDate are passed on as received, without the
                            // reformatting the admin path applies.
                            string eDate = Question.SelectSingleNode("CloseDate").InnerText;
                            string sDescription = HttpUtility.HtmlEncode(Question.SelectSingleNode("Description").InnerText);
                            sDescription = sDescription + supplements.ToString(); //加入客户补充描述
                            // FinalAgreement is sent as the suggestion in every state, unlike the
                            // admin path's state check.
                            string sSugg = Question.SelectSingleNode("FinalAgreement").InnerText; //解决建议
                            string sTitle = Question.SelectSingleNode("Title").InnerText;

                            DoLoadCallback(new object[] { "{DAT}", qNumber, sUser, sDate, sState, sContacter, sTel, sEMail, sVer, sFile, sMod, sDb, eDate, sDescription, sSugg, sTitle });

                            // Each attachment gives a file name and a file code; the download
                            // address is built by appending the code to a fixed base address.
                            XmlNodeList xnl = Question.SelectNodes("Attachments/Attachment");
                            if (xnl != null && xnl.Count > 0)
                            {
                                foreach (object objectNode in xnl)
                                {
                                    XmlNode xn = (XmlNode)objectNode;
                                    string fName = xn.SelectSingleNode("FileName").InnerText;
                                    string code = xn.SelectSingleNode("FileCode").InnerText;
                                    string fUrl = "http://fileservice.example/FileServices/downloadfile.aspx?filecode=" + code;
                                    DoLoadCallback(new object[] { "{ATT}", fName, fUrl });
                                }
                            }
                            // {BUT} is sent unless the question is QS003, and {REP} unless it is
                            // QS001 or QS002. The non-admin path never sends {QRP}.
                            string sStateid = Question.SelectSingleNode("StateId").InnerText;
                            //非问题解决
                            if (sStateid != "QS003")
                            {
                                DoLoadCallback(new object[] { "{BUT}" });
                            }
                            if (sStateid != "QS001" && sStateid != "QS002")
                            {
                                DoLoadCallback(new object[] { "{REP}" });
                            }

                        }
                        else
                        {
                            string msg = xmldoc.SelectSingleNode(@"GetQuestionDetailResponseData/Head/Message").InnerText;
                            MessageBoxEx.Show("问题信息加载失败。" + msg);
                            ISDLogger.Write2Log("问题信息加载失败", msg);
                        } 
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show("问题信息加载失败。" + ex.Message);
                        ISDLogger.Write2Log("问题信息加载失败", ex.Message);
                    }
                    finally
                    {
                        // {END} closes the non-admin load after the details stage, whatever its
                        // outcome.
                        DoLoadCallback(new object[] { "{END}" });
                    } 
                }
            }
        }

        /// <summary>
        /// Unlike DoSearchCallback, this passes the whole array as LoadCallback's arguments, so the
        /// tag is the first script argument: {"{ATT}", name, url} calls LoadCallback("{ATT}", name,
        /// url).
        /// </summary>
        private void DoLoadCallback(object para)
        {
            if (!_wb.InvokeRequired)
            {
                object[] arrys = (object[])para;
                _wb.Document.InvokeScript("LoadCallback", arrys);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoLoadCallback), new object[] { para });
            }
        }
        /// <summary>
        /// Builds the identity fields plus the question code; request types 4 and 5 both use it.
        /// </summary>
        private Dictionary<string, string> GetParas_Load(string qid)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            dict.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));
            dict.Add("externalSystemsCode", "916");
            dict.Add("externalSystemsName", "ISD");
            dict.Add("drasaNixQuestionCode", qid);
            return dict;
        }

        /// <summary>
        /// 根据服务平台问题状态返回问题进度描述
        /// </summary>
        /// <param name="statusid"></param>
        /// <returns></returns>
        private string GetCustomerDescription(string statusid)
        {
            string submit = "";
            switch (statusid)
            {
                case "014001":
                    submit = "您提交的问题已接收";
                    break;
                case "014002":
                    submit = "您提交的问题待分派到专家组，请耐心等待";
                    break;
                case "014003":
                    submit = "用户验证未通过，已转回给专家组重新处理";
                    break;
                case "014004":
                    submit = "用户验证已通过，给您提供的服务已结束";
                    break;
                case "014005":
                    submit = "您提交的问题专家组已给解决，等待您的验证";
                    break;
                case "014006":
                    submit = "专家组人员已接受您的问题，正在处理中，请耐心等待";
                    break;
                case "014007":
                    submit = "专家组人员已经解决了您的问题，等待总部支持人员验证后告知您";
                    break;
                case "014008":
                    submit = "您的问题已退回，请根据退回的提示重新提交";
                    break;
                case "014009":
                    submit = "您的问题已转给专家组处理，请耐心等待";
                    break;
                case "014010":
                    submit = "总部支持人验证发现未解决，已转回给专家组重新处理，请耐心等待";
                    break;
                case "014011":
                    submit = "您提交的问题已经撤销，给您提供的服务已结束";
                    break;
                case "014012":
                    submit = "您的问题已升级为现场服务，请等待服务专家上门服务";
                    break;
                case "014013":
                    submit = "您的问题转回给总部专家组进行解决，请耐心等待";
                    break;
                case "014014":
                    submit = "您的问题服务专家已经解决，等待您的验证";
                    break;
                case "014015":
                    submit = "您的问题已由服务专家组转给研发专家组进行解决，请耐心等待";
                    break;
                // The empty-code case returns a bracketed supplement label. Any code not listed
                // falls to the default and gives an empty string.
                case "":
                    submit = "[您对问题描述进行补充]";
                    break;
                default:
                    submit = "";
                    break;
            }
            return submit;
        }

        /// <summary>
        /// Returns the customer-facing history text for operation ids OP000 to OP005. Other ids
        /// give an empty string, which DoLoad still sends as the {HIS} text.
        /// </summary>
        private string GetCustomerDescriptionLayering(string opid)
        {
            string submit = "";
            switch (opid)
            {
                case "OP001":
                    submit = "您提交的问题管理员已接收";
                    break;
                case "OP002":
                    submit = "您提交的问题管理员已提交用友，请耐心等待";
                    break;
                case "OP003":
                    submit = "您提交的问题管理员已解决，等待您的验证";
                    break;
                case "OP004":
                    submit = "您提交的问题验证未通过，已转回管理员重新处理，请耐心等待";
                    break;
                case "OP005":
                    submit = "您提交的问题验证已通过，给您提供的服务已结束";
                    break;
                case "OP000":
                    submit = "您对问题进行了补充";
                    break;
                default:
                    submit = "";
                    break;
            }
            return submit;
        }

        /// <summary>
        /// Maps the last status seen in the flow to the progress stage sent in {GRA]. 014001 or
        /// 014002 give "0", 014004 or 014005 give "2", and every other value, including an empty
        /// one, gives "1".
        /// </summary>
        private string GetCurrentStatus(string status)
        {
            string statusdesc = "";
            switch (status)
            {
                case "014001":
                case "014002":
                    statusdesc = "0";
                    break;
                case "014005":
                case "014004":
                    statusdesc = "2";
                    break;
                default:
                    statusdesc = "1";
                    break;
            }
            return statusdesc;
        }

        /// <summary>
        /// Maps an operation id to a stage the same way: OP001 gives "0", OP003 or OP005 give "2",
        /// and any other value gives "1".
        /// </summary>
        private string GetCurrentStatusLayering(string status)
        {
            string statusdesc = "";
            switch (status)
            {
                case "OP001":
                    statusdesc = "0";
                    break;
                case "OP003":
                case "OP005":
                    statusdesc = "2";
                    break;
                default:
                    statusdesc = "1";
                    break;
            }
            return statusdesc;
        }
        #endregion

        #region Replenish

        /// <summary>
        /// Runs on the calling thread: the modal InputDescriptionForm is owned by the form that
        /// holds the browser, and the call waits until it closes. Only OK starts the worker, with
        /// the question code and frm.Reason. Cancelling sends no callback.
        /// </summary>
        public void Replenish(string qid)
        {
            InputDescriptionForm frm = new InputDescriptionForm();
            if (frm.ShowDialog(_wb.FindForm()) == DialogResult.OK)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(DoReplenish));
                thread.IsBackground = true;
                thread.Start(new string[] { qid, frm.Reason });
            }
        }

        /// <summary>
        /// Sends a supplementary description for a question. It signals {STA} through DoReCallback,
        /// then {SUCCESS} or {FAIL} through ReplenishCallback. Admins use request type 11; other
        /// users post ReplenishQuestion with the text HTML-encoded. Exceptions show a message, are
        /// logged and send {FAIL}.
        /// </summary>
        private void DoReplenish(object para)
        {
            if (_wb != null)
            {
                try
                { 
                    if((bool)_ht["isadmin"])
                    {
                        DoReCallback(new object[] { "{STA}" });

                        string[] paras = (string[])para;
                        Dictionary<string, string> dict = GetParas_Replenish(paras[0], paras[1]);
                        string response = ysUtility.SendRequest(11, dict);

                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.LoadXml(response);
                        XmlNode nqueryresult = xmldoc.SelectSingleNode("message/header/statusID");
                        // In this code, 043001 is the success status for request types 4, 5, 7, 9
                        // and 11.
                        if (nqueryresult.InnerText.ToLower() == "043001")
                        {
                            DoReplenishCallback(new object[] { "{SUCCESS}" });
                        }
                        else
                        {
                            XmlNode xnroot = xmldoc.SelectSingleNode("message/header/errorMessage");
                            MessageBoxEx.Show("问题补充失败。" + xnroot.InnerText);
                            DoReplenishCallback(new object[] { "{FAIL}" });
                        }
                    }
                    else
                    {
                        DoReCallback(new object[] { "{STA}" });
                        string[] paras = (string[])para;

                        string questionnumber = paras[0];
                        string content = paras[1];
                        string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/ReplenishQuestion";
                        string parasdata =
string.Format(@"<ReplenishQuestionRequestData xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service"" 
xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""><Body>
<Content>{0}</Content>
<QuestionNumber>{1}</QuestionNumber>
</Body></ReplenishQuestionRequestData>", HttpUtility.HtmlEncode(content), questionnumber);
                        string response = Utility.PostRequest(url, parasdata, 5000);

                        XmlDocument xmldoc = new XmlDocument();
                        try
                        {
                            xmldoc.LoadXml(response.Replace(@"xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""", "").Replace(@"xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service""", "").Replace(@"i:nil=""true""", ""));
                        }
                        catch
                        {
                            throw new Exception(response);
                        }
                        XmlNode flag = xmldoc.SelectSingleNode(@"ReplenishQuestionResponseData/Head/Success");
                        if (flag != null && flag.InnerText.ToLower() == "true")
                        {
                            DoReplenishCallback(new object[] { "{SUCCESS}" });
                        }
                        else
                        {
                            XmlNode xnroot = xmldoc.SelectSingleNode("ReplenishQuestionResponseData/Head/Message");
                            MessageBoxEx.Show("问题补充失败。" + xnroot.InnerText);
                            DoReplenishCallback(new object[] { "{FAIL}" });
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxEx.Show("问题补充失败。" + ex.Message);
                    ISDLogger.Write2Log("问题补充失败。", ex.Message);
                    DoReplenishCallback(new object[] { "{FAIL}" });
                }
            }
        }

        private void DoReplenishCallback(object para)
        {
            if (!_wb.InvokeRequired)
            {
                object[] arrys = (object[])para;
                _wb.Document.InvokeScript("ReplenishCallback", arrys);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoReplenishCallback), new object[] { para });
            }
        }
        /// <summary>
        /// Builds the identity fields plus the question code, the decrypted operator id and name as
        /// the supplement's author, and the text exactly as typed.
        /// </summary>
        private Dictionary<string, string> GetParas_Replenish(string qid,string reason)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            dict.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));
            dict.Add("externalSystemsCode", "916");
            dict.Add("externalSystemsName", "ISD");
            dict.Add("drasaNixQuestionCode", qid);
            dict.Add("supplementCode", DESService.DESDeCode(_ht["operatorid"].ToString(), DESService.DES_Key));
            dict.Add("supplementName", DESService.DESDeCode(_ht["operatorname"].ToString(), DESService.DES_Key));
            dict.Add("supplementContext", reason);
            return dict;
        }


        #endregion

        #region Re

        /// <summary>
        /// Follows the same dialog pattern as Replenish, using InputReasonForm; the typed reason is
        /// passed to DoRe.
        /// </summary>
        public void Re(string qid)
        {
            InputReasonForm frm = new InputReasonForm();
            if (frm.ShowDialog(_wb.FindForm()) == DialogResult.OK)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(DoRe));
                thread.IsBackground = true;
                thread.Start(new string[] { qid, frm.Reason });
            }
        }

        /// <summary>
        /// Returns a question with a reason. Admins send request type 9 and report through
        /// ReCallback. Other users post ReturnQuestion and report through SolveCallback, with
        /// {SUCCESSEX} for success. Each branch catches its own exceptions and ends with {FAIL}.
        /// </summary>
        private void DoRe(object para)
        {
            if (_wb != null)
            {
                string[] paras = (string[])para;
                if ((bool)_ht["isadmin"])
                {
                    try
                    {
                        DoReCallback(new object[] { "{STA}" });

                        Dictionary<string, string> dict = GetParas_Re(paras[0], paras[1]);
                        string response = ysUtility.SendRequest(9, dict);

                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.LoadXml(response);
                        XmlNode nqueryresult = xmldoc.SelectSingleNode("message/header/statusID");
                        if (nqueryresult.InnerText.ToLower() == "043001")
                        {
                            DoReCallback(new object[] { "{SUCCESS}" });
                        }
                        else
                        {
                            XmlNode xnroot = xmldoc.SelectSingleNode("message/header/errorMessage");
                            MessageBoxEx.Show("问题退回失败。" + xnroot.InnerText);
                            DoReCallback(new object[] { "{FAIL}" });
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show("问题退回失败。" + ex.Message);
                        ISDLogger.Write2Log("问题退回失败。", ex.Message);
                        DoReCallback(new object[] { "{FAIL}" });
                    }
                }
                else
                {
                    try
                    {
                        DoSolveCallback(new object[] { "{STA}" });

                        string questionnumber = paras[0];
                        string reasontext = paras[1];
                        string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/ReturnQuestion";
                        // The question number is inserted as given; the reason text is
                        // HTML-encoded.
                        string parasdata =
string.Format(@"<ReturnQuestionRequestData xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service"" 
xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""><Body>
<QuestionNumber>{0}</QuestionNumber>
<Reason>{1}</Reason>
</Body></ReturnQuestionRequestData>", questionnumber, HttpUtility.HtmlEncode(reasontext));
                        string response = Utility.PostRequest(url, parasdata, 5000);

                        XmlDocument xmldoc = new XmlDocument();
                        try
                        {
                            xmldoc.LoadXml(response.Replace(@"xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""", "").Replace(@"xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service""", "").Replace(@"i:nil=""true""", ""));
                        }
                        catch
                        {
                            throw new Exception(response);
                        }
                        XmlNode flag = xmldoc.SelectSingleNode(@"ReturnQuestionResponseData/Head/Success");
                        if (flag != null && flag.InnerText.ToLower() == "true")
                        {
                            DoSolveCallback(new object[] { "{SUCCESSEX}" });
                        }
                        else
                        {
                            XmlNode xnroot = xmldoc.SelectSingleNode("ReturnQuestionResponseData/Head/Message");
                            MessageBoxEx.Show("问题解决失败。" + xnroot.InnerText);
                            DoSolveCallback(new object[] { "{FAIL}" });
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show("问题解决失败。" + ex.Message);
                        ISDLogger.Write2Log("问题解决失败。", ex.Message);
                        DoSolveCallback(new object[] { "{FAIL}" });
                    }
                }
            }
        }

        /// <summary>
        /// Passes the whole array to the page's ReCallback, with the tag first, after moving onto
        /// the UI thread.
        /// </summary>
        private void DoReCallback(object para)
        {
            if (!_wb.InvokeRequired)
            {
                object[] arrys = (object[])para;
                _wb.Document.InvokeScript("ReCallback", arrys);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoReCallback), new object[] { para });
            }
        }

        /// <summary>
        /// Builds the identity fields plus the question code, the returner's id and name decrypted
        /// from the session, and the reason.
        /// </summary>
        private Dictionary<string, string> GetParas_Re(string qid, string reason)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            dict.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));
            dict.Add("externalSystemsCode", "916");
            dict.Add("externalSystemsName", "ISD");
            dict.Add("drasaNixQuestionCode", qid);           
            dict.Add("returnerUserID", DESService.DESDeCode(_ht["operatorid"].ToString(), DESService.DES_Key));
            dict.Add("returnerName", DESService.DESDeCode(_ht["operatorname"].ToString(), DESService.DES_Key));
            dict.Add("returnReason", reason);
            return dict;
        }
        #endregion

        #region Solve

        /// <summary>
        /// Admins are asked for satisfaction ratings first. The array length tells DoSolve what to
        /// send: four elements (code, resolve state, attitude, satisfaction) after OK, or just the
        /// code after cancel. Other users skip the dialog.
        /// </summary>
        public void Solve(string qid)
        {
            #region
            if ((bool)_ht["isadmin"])
            {
                SubmitSatisfactionForm frm = new SubmitSatisfactionForm();
                DialogResult flag = frm.ShowDialog(_wb.FindForm());                
                // The thread is created before the dialog result is checked and is started in both
                // branches, so cancelling still marks the question solved, only without ratings.
                Thread thread = new Thread(new ParameterizedThreadStart(DoSolve));
                thread.IsBackground = true;
                if (flag == DialogResult.OK)
                {
                    thread.Start(new string[] { qid, frm.ResolveState, frm.ServiceAttitude, frm.Satisfaction });
                }
                else
                {
                    thread.Start(new string[] { qid });
                }
            }
            else
            {
                Thread thread = new Thread(new ParameterizedThreadStart(DoSolve));
                thread.IsBackground = true;
                thread.Start(new string[] { qid});
            } 
            #endregion
        }
        /// <summary>
        /// Marks a question solved without any dialog. The one-element array means DoSolve never
        /// submits ratings for this call.
        /// </summary>
        public void SolveEx(string qid)
        {
            Thread thread = new Thread(new ParameterizedThreadStart(DoSolve));
            thread.IsBackground = true;
            thread.Start(new string[] { qid });
        }
        /// <summary>
        /// Admins send request type 7 with status 014005 and the current time, then request type 12
        /// with the ratings when four values came in. The ratings call runs after the solve result
        /// has been reported, whether it succeeded or not, and its failures are only logged. Other
        /// users post CloseQuestion and get {SUCCESSEX}. Exceptions show a message, are logged and
        /// send {FAIL}.
        /// </summary>
        private void DoSolve(object para)
        {
            if (_wb != null)
            {
                string[] paras = (string[])para;
                if((bool)_ht["isadmin"])
                {
                    try
                    {
                        DoSolveCallback(new object[] { "{STA}" });

                        Dictionary<string, string> dict = GetParas_Solve(paras);
                        string response = ysUtility.SendRequest(7, dict);

                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.LoadXml(response);
                        XmlNode nqueryresult = xmldoc.SelectSingleNode("message/header/statusID");
                        if (nqueryresult.InnerText.ToLower() == "043001")
                        {
                            DoSolveCallback(new object[] { "{SUCCESS}" });
                        }
                        else
                        {
                            XmlNode xnroot = xmldoc.SelectSingleNode("message/header/errorMessage");
                            MessageBoxEx.Show("问题解决失败。" + xnroot.InnerText);
                            DoSolveCallback(new object[] { "{FAIL}" });
                        }

                        //发送满意度信息
                        if (paras != null && paras.Length == 4)
                        {
                            try
                            {
                                Dictionary<string, string> cdict = GetParas_Satisfaction(paras);
                                string cresponse = ysUtility.SendRequest(12, cdict);
                                XmlDocument xmldoc1 = new XmlDocument();
                                xmldoc1.LoadXml(cresponse);
                                XmlNode xnroot = xmldoc1.SelectSingleNode("message/header/errorMessage");
                                if (!string.IsNullOrEmpty(xnroot.InnerText))
                                {
                                    ISDLogger.Write2Log("提交满意度失败。", xnroot.InnerText);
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
                else
                {
                    try
                    {
                        DoSolveCallback(new object[] { "{STA}" });
                        string questionnumber = paras[0];
                        string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/CloseQuestion";
                        string parasdata =
string.Format(@"<CloseQuestionRequestData xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service"" 
xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""><Body>
<QuestionNumber>{0}</QuestionNumber>
</Body></CloseQuestionRequestData>", questionnumber);
                        string response = Utility.PostRequest(url, parasdata, 5000);

                        XmlDocument xmldoc = new XmlDocument();
                        try
                        {
                            xmldoc.LoadXml(response.Replace(@"xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""", "").Replace(@"xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service""", "").Replace(@"i:nil=""true""", ""));
                        }
                        catch
                        {
                            throw new Exception(response);
                        }
                        XmlNode flag = xmldoc.SelectSingleNode(@"CloseQuestionResponseData/Head/Success");
                        if (flag != null && flag.InnerText.ToLower() == "true")
                        {
                            DoSolveCallback(new object[] { "{SUCCESSEX}" });
                        }
                        else
                        {
                            XmlNode xnroot = xmldoc.SelectSingleNode("CloseQuestionResponseData/Head/Message");
                            MessageBoxEx.Show("问题解决失败。" + xnroot.InnerText);
                            DoSolveCallback(new object[] { "{FAIL}" });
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
        }
        /// <summary>
        /// Passes the whole array to the page's SolveCallback, with the tag first; DoRe's non-admin
        /// branch uses it too.
        /// </summary>
        private void DoSolveCallback(object para)
        {
            if (!_wb.InvokeRequired)
            {
                object[] arrys = (object[])para;
                _wb.Document.InvokeScript("SolveCallback", arrys);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoSolveCallback), new object[] { para });
            }
        }
        /// <summary>
        /// DoLoad calls this when the opened question is the last record counted by the last
        /// search; the script function takes no arguments.
        /// </summary>
        private void DoDisableNextButton()
        {
            if (!_wb.InvokeRequired)
            {
                _wb.Document.InvokeScript("DisableNextButton");
            }
            else
            {
                _wb.Invoke(new Action(DoDisableNextButton));
            }
        }
        /// <summary>
        /// DoLoad calls this when the opened question is at absolute position 1 or less.
        /// </summary>
        private void DoDisablePreButton()
        {
            if (!_wb.InvokeRequired)
            {
                _wb.Document.InvokeScript("DisablePreButton");
            }
            else
            {
                _wb.Invoke(new Action(DoDisablePreButton));
            }
        }
        #endregion

        #region Evaluation

        /// <summary>
        /// Collects ratings with SubmitSatisfactionForm and sends them on a worker thread only
        /// after OK; cancel does nothing.
        /// </summary>
        public void Evaluation(string qid)
        {
            SubmitSatisfactionForm frm = new SubmitSatisfactionForm();
            DialogResult flag = frm.ShowDialog(_wb.FindForm());
            if (flag == DialogResult.OK)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(DoEvaluation));
                thread.IsBackground = true;
                thread.Start(new string[] { qid, frm.ResolveState, frm.ServiceAttitude, frm.Satisfaction });
            }
        }
        /// <summary>
        /// Sends request type 12 with the four rating values. Success is judged only by an empty
        /// errorMessage; a missing node throws into the catch and gives {FAIL}.
        /// </summary>
        private void DoEvaluation(object para)
        {
            if (_wb != null)
            {
                try
                {
                    DoEvaluationCallback(new object[] { "{STA}" });

                    string[] paras = (string[])para;
                    Dictionary<string, string> dict = GetParas_Satisfaction(paras);
                    string response = ysUtility.SendRequest(12, dict);

                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.LoadXml(response);
                    XmlNode xnroot = xmldoc.SelectSingleNode("message/header/errorMessage");
                    if (string.IsNullOrEmpty(xnroot.InnerText))
                    {
                        DoEvaluationCallback(new object[] { "{SUCCESS}" });
                    }
                    else
                    {
                        MessageBoxEx.Show("问题评价失败。" + xnroot.InnerText);
                        ISDLogger.Write2Log("问题评价失败。", xnroot.InnerText);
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
            if (!_wb.InvokeRequired)
            {
                object[] arrys = (object[])para;
                _wb.Document.InvokeScript("EvaluationCallback", arrys);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoEvaluationCallback), new object[] { para });
            }
        }
        #endregion

        #region PriorOne
        /// <summary>
        /// Finds the question before the open one using the stored search filters. row is the open
        /// question's 1-based row on the current page.
        /// </summary>
        public void PriorOne(string qnumber, string row)
        {
            Thread thread = new Thread(new ParameterizedThreadStart(DoPriorOne));
            thread.IsBackground = true;
            thread.Start(new string[] { qnumber, row });
        }

        /// <summary>
        /// Reports {STA}, then {SUCCESS} with the previous question's code or {FAIL}, through
        /// PriorOneCallback.
        /// </summary>
        private void DoPriorOne(object para)
        {
            if (_wb != null)
            {
                if ((bool)_ht["isadmin"])
                {
                    try
                    {
                        DoPriorOneCallback(new object[] { "{STA}" });

                        string[] paras = (string[])para;
                        string qid = paras[0];
                        int row = Convert.ToInt32(paras[1]);
                        
                        // The filters come from the array Search stored. If no search has run,
                        // reading from the null array throws and the catch sends {FAIL}.
                        object[] qparas = (object[])_paras;
                        string state = (string)qparas[0];
                        string qcode = (string)qparas[3];
                        string title = (string)qparas[4];
                        string desc = (string)qparas[5];
                        string user = (string)qparas[6];
                        string sdate = (string)qparas[7];
                        string edate = (string)qparas[8];

                        int cpi = Convert.ToInt32(qparas[1]);
                        int cps = Convert.ToInt32(qparas[2]);
                        // Absolute position of the previous record: page 2, page size 20, row 1
                        // gives 20 × 1 + 1 − 1 = 20, the last record of page 1. With the
                        // one-record page size set by GetParasData, the service returns just that
                        // record.
                        int all = cps * (cpi - 1) + row - 1;
                        Dictionary<string, string> dict = GetParasData(state, title, sdate, edate, desc, user, all);
                        // The single-record builder leaves the code filter empty, so the stored
                        // code filter is put back to match the list query.
                        dict["drasaNixQuestionCode"] = qcode != null ? qcode.Trim() : string.Empty;
                        string response = ysUtility.SendRequest(6, dict);

                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.LoadXml(response);
                        XmlNode nqueryresult = xmldoc.SelectSingleNode("message/header/statusID");
                        // Status 043005, handled as no result as in DoSearch, means there is no
                        // previous question. So does a returned code equal to the current one.
                        if (nqueryresult.InnerText == "043005")
                        {
                            MessageBoxEx.Show("没有上一个问题。");
                            DoPriorOneCallback(new object[] { "{FAIL}" });
                        }
                        else if (nqueryresult.InnerText.ToLower() == "true")
                        {
                            // Only the first record element is read, since the page size is one.
                            XmlNode xn = xmldoc.SelectSingleNode("message/body/bodyContent/recordList/questiton");
                            string qCode = xn.SelectSingleNode("questionCode").InnerText;
                            if (qCode == qid)
                            {
                                MessageBoxEx.Show("没有上一个问题。");
                                DoPriorOneCallback(new object[] { "{FAIL}" });
                            }
                            else
                            {
                                DoPriorOneCallback(new object[] { "{SUCCESS}", qCode });
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("查找上一个问题失败。");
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
                else
                {
                    try
                    {
                        DoPriorOneCallback(new object[] { "{STA}" });

                        string[] paras = (string[])para;
                        string qid = paras[0];

                        // Here the service finds the neighbour itself from CurrentQuestionNumber
                        // plus the same filters, so no row arithmetic is needed. Every value
                        // except the current number is HTML-encoded, and the submitter is the
                        // decrypted operator id.
                        string[] qparas = (string[])_paras;
                        string state = GetIssueStatusLayering(qparas[0].Trim());
                        string qnumber = qparas[3];
                        string qtitle = qparas[4];
                        string qdesc = qparas[5];
                        string sub = DESService.DESDeCode(_ht["operatorid"].ToString(), DESService.DES_Key);
                        string starttime = qparas[7];
                        string endtime = qparas[8];
                        string serverCode = DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key);
                        string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetQuestionPrior";
                        string parasdata =
string.Format(@"<GetQuestionPriorRequestData xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service"" 
xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""><Body>
<CurrentQuestionNumber>{0}</CurrentQuestionNumber>
<Description>{1}</Description>
<QuestionNumber>{2}</QuestionNumber>
<QuestionState>{8}</QuestionState>
<ServiceCode>{7}</ServiceCode>
<SubmitDate1>{3}</SubmitDate1>
<SubmitDate2>{4}</SubmitDate2>
<Submitter>{5}</Submitter>
<Title>{6}</Title>
</Body></GetQuestionPriorRequestData>",
qid, HttpUtility.HtmlEncode(qdesc), HttpUtility.HtmlEncode(qnumber), HttpUtility.HtmlEncode(starttime), HttpUtility.HtmlEncode(endtime), HttpUtility.HtmlEncode(sub),
HttpUtility.HtmlEncode(qtitle), HttpUtility.HtmlEncode(serverCode), HttpUtility.HtmlEncode(state));

                        string response = Utility.PostRequest(url, parasdata, 5000);

                        XmlDocument xmldoc = new XmlDocument();
                        try
                        {
                            xmldoc.LoadXml(response.Replace(@"xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""", "").Replace(@"xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service""", "").Replace(@"i:nil=""true""", ""));
                        }
                        catch
                        {
                            throw new Exception(response);
                        }
                        XmlNode flag = xmldoc.SelectSingleNode(@"GetQuestionPriorResponseData/Head/Success");
                        if (flag != null && flag.InnerText.ToLower() == "true")
                        {
                            string preNumber = xmldoc.SelectSingleNode(@"GetQuestionPriorResponseData/Body/QuestionNumber").InnerText;
                            // An empty number or the current number means there is no previous
                            // question.
                            if (string.IsNullOrEmpty(preNumber) || preNumber == qid)
                            {
                                MessageBoxEx.Show("没有上一个问题。");
                                DoPriorOneCallback(new object[] { "{FAIL}" });
                            }
                            else
                            {
                                DoPriorOneCallback(new object[] { "{SUCCESS}", preNumber });
                            }
                        }
                        else
                        {
                            XmlNode xnroot = xmldoc.SelectSingleNode("GetQuestionPriorResponseData/Head/Message");
                            MessageBoxEx.Show("查找上一个问题失败。" + xnroot.InnerText);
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
        }

        /// <summary>
        /// Passes the whole array to the page's PriorOneCallback after moving onto the UI thread.
        /// </summary>
        private void DoPriorOneCallback(object para)
        {
            if (!_wb.InvokeRequired)
            {
                object[] arrys = (object[])para;
                _wb.Document.InvokeScript("PriorOneCallback", arrys);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoPriorOneCallback), new object[] { para });
            }
        }

        #endregion

        #region NextOne
        /// <summary>
        /// Finds the question after the open one; the arguments match PriorOne's.
        /// </summary>
        public void NextOne(string qnumber, string row)
        {
            Thread thread = new Thread(new ParameterizedThreadStart(DoNextOne));
            thread.IsBackground = true;
            thread.Start(new string[] { qnumber, row });
        }

        private void DoNextOne(object para)
        {
            if (_wb != null)
            {
                if ((bool)_ht["isadmin"])
                {
                    try
                    {
                        DoNextOneCallback(new object[] { "{STA}" });

                        string[] paras = (string[])para;
                        string qid = paras[0];
                        int row = Convert.ToInt32(paras[1]);

                        object[] qparas = (object[])_paras;
                        string state = (string)qparas[0];
                        string qcode = (string)qparas[3];
                        string title = (string)qparas[4];
                        string desc = (string)qparas[5];
                        string user = (string)qparas[6];
                        string sdate = (string)qparas[7];
                        string edate = (string)qparas[8];

                        int cpi = Convert.ToInt32(qparas[1]);
                        int cps = Convert.ToInt32(qparas[2]);
                        // Absolute position of the next record: page 2, page size 20, row 20 gives
                        // 20 × 1 + 20 + 1 = 41, the first record of page 3.
                        int all = cps * (cpi - 1) + row + 1;
                        Dictionary<string, string> dict = GetParasData(state, title, sdate, edate, desc, user, all);
                        dict["drasaNixQuestionCode"] = qcode != null ? qcode.Trim() : string.Empty;

                        string response = ysUtility.SendRequest(6, dict);

                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.LoadXml(response);
                        XmlNode nqueryresult = xmldoc.SelectSingleNode("message/header/statusID");
                        if (nqueryresult.InnerText == "043005")
                        {
                            MessageBoxEx.Show("没有下一个问题。");
                            DoNextOneCallback(new object[] { "{FAIL}" });
                        }
                        else if (nqueryresult.InnerText.ToLower() == "true")
                        {
                            // Any returned record is taken as the next one; the code is not
                            // compared with the current one here.
                            XmlNode xn = xmldoc.SelectSingleNode("message/body/bodyContent/recordList/questiton");
                            string qCode = xn.SelectSingleNode("questionCode").InnerText;
                            DoNextOneCallback(new object[] { "{SUCCESS}", qCode });
                        }
                        else
                        {
                            MessageBoxEx.Show("查找下一个问题失败。");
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
                else
                {
                    try
                    {
                        DoNextOneCallback(new object[] { "{STA}" });

                        string[] paras = (string[])para;
                        string qid = paras[0];
                        
                        string[] qparas = (string[])_paras;
                        string state = GetIssueStatusLayering(qparas[0].Trim());
                        string qnumber = qparas[3];
                        string qtitle = qparas[4];
                        string qdesc = qparas[5];
                        string sub = DESService.DESDeCode(_ht["operatorid"].ToString(), DESService.DES_Key);
                        string starttime = qparas[7];
                        string endtime = qparas[8];
                        string serverCode = DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key);
                        // GetQuestionNext takes the same body as GetQuestionPrior under a
                        // different root element.
                        string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetQuestionNext";
                        string parasdata =
string.Format(@"<GetQuestionNextRequestData xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service"" 
xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""><Body>
<CurrentQuestionNumber>{0}</CurrentQuestionNumber>
<Description>{1}</Description>
<QuestionNumber>{2}</QuestionNumber>
<QuestionState>{8}</QuestionState>
<ServiceCode>{7}</ServiceCode>
<SubmitDate1>{3}</SubmitDate1>
<SubmitDate2>{4}</SubmitDate2>
<Submitter>{5}</Submitter>
<Title>{6}</Title>
</Body></GetQuestionNextRequestData>", 
qid, HttpUtility.HtmlEncode(qdesc), HttpUtility.HtmlEncode(qnumber), HttpUtility.HtmlEncode(starttime), HttpUtility.HtmlEncode(endtime), HttpUtility.HtmlEncode(sub),
HttpUtility.HtmlEncode(qtitle), HttpUtility.HtmlEncode(serverCode), HttpUtility.HtmlEncode(state));

                        string response = Utility.PostRequest(url, parasdata, 5000);

                        XmlDocument xmldoc = new XmlDocument();
                        try
                        {
                            xmldoc.LoadXml(response.Replace(@"xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""", "").Replace(@"xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service""", "").Replace(@"i:nil=""true""", ""));
                        }
                        catch
                        {
                            throw new Exception(response);
                        }
                        XmlNode flag = xmldoc.SelectSingleNode(@"GetQuestionNextResponseData/Head/Success");
                        if (flag != null && flag.InnerText.ToLower() == "true")
                        {
                            string nextNumber = xmldoc.SelectSingleNode(@"GetQuestionNextResponseData/Body/QuestionNumber").InnerText;
                            if (string.IsNullOrEmpty(nextNumber) || nextNumber == qid)
                            {
                                MessageBoxEx.Show("没有下一个问题。");                                
                            }
                            DoNextOneCallback(new object[] { "{SUCCESS}", nextNumber });
                        }                       
                        else
                        {
                            XmlNode xnroot = xmldoc.SelectSingleNode("GetQuestionNextResponseData/Head/Message");
                            MessageBoxEx.Show("查找下一个问题失败。" + xnroot.InnerText);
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
        }
        /// <summary>
        /// Passes the whole array to the page's NextOneCallback after moving onto the UI thread.
        /// </summary>
        private void DoNextOneCallback(object para)
        {
            if (!_wb.InvokeRequired)
            {
                object[] arrys = (object[])para;
                _wb.Document.InvokeScript("NextOneCallback", arrys);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoNextOneCallback), new object[] { para });
            }
        }
        #endregion
        /// <summary>
        /// Clears the page's result table through its DeleteRows function before new rows are
        /// added. It is called only after a reply has been parsed and accepted.
        /// </summary>
        private void DeleteRows()
        {
            if (!_wb.InvokeRequired)
            {
                _wb.Document.InvokeScript("DeleteRows");
            }
            else
            {
                _wb.Invoke(new Action(DeleteRows));
            }
        }
                
        #region YS上回复内容
        /// <summary>
        /// 快速回复用友问题
        /// </summary>
        /// <param name="qnumber"></param>
        /// <param name="content"></param>
        public void Reply(string qnumber, string content)
        {
            // Runs on the calling thread, so the page waits for the web call and the reply. The
            // passed code is looked up with GetRelateQuestion, and _view.QuickReply receives the
            // related question's number, not the one passed in, together with the content. A
            // missing relation, a failed lookup and exceptions each show their own message and are
            // logged.
            try
            {
                string url = UrlConfig.U8ServiceManageURL + "Service/SubmitLayeringService.svc/GetRelateQuestion";
                string parasdata =
string.Format(@"<GetRelateQuestionRequestData xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service"" 
xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""><Body>
<YSQuestionNumber>{0}</YSQuestionNumber>
</Body></GetRelateQuestionRequestData>", qnumber);
                string response = Utility.PostRequest(url, parasdata, 5000);
                XmlDocument xmldoc = new XmlDocument();
                try
                {
                    xmldoc.LoadXml(response.Replace(@"xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""", "").Replace(@"xmlns=""http://schemas.datacontract.org/2004/07/UFIDA.U8.ISD.Service""", "").Replace(@"i:nil=""true""", ""));
                }
                catch
                {
                    throw new Exception(response);
                }
                XmlNode flag = xmldoc.SelectSingleNode(@"GetRelateQuestionResponseData/Head/Success");
                if (flag != null && flag.InnerText.ToLower() == "true")
                {
                    // Errors from QuickReply are caught separately so they are reported with their
                    // own message rather than as a lookup failure.
                    if (!string.IsNullOrEmpty(xmldoc.SelectSingleNode(@"GetRelateQuestionResponseData/Body/QuestionNumber").InnerText))
                    {
                        string preNumber = xmldoc.SelectSingleNode(@"GetRelateQuestionResponseData/Body/QuestionNumber").InnerText;
                        try
                        {
                            _view.QuickReply(preNumber, content);  
                        }
                        catch (Exception e)
                        {
                            MessageBoxEx.Show("快速回复用友失败。" + e.Message);
                            ISDLogger.Write2Log("快速回复用友失败。", e.Message);
                        }                          
                    }
                    else
                    {
                        MessageBoxEx.Show("快速回复问题失败。未找到对应的企业问题");
                        ISDLogger.Write2Log("快速回复问题失败。", "未找到对应的企业问题");
                    }
                }
                else
                {
                    XmlNode xnroot = xmldoc.SelectSingleNode("GetRelateQuestionResponseData/Head/Message");
                    MessageBoxEx.Show("快速回复问题失败。" + xnroot.InnerText);
                    ISDLogger.Write2Log("快速回复问题失败。", xnroot.InnerText);
                }
            }
            catch (Exception e)
            {
                MessageBoxEx.Show("快速回复问题失败。" + e.Message);
                ISDLogger.Write2Log("快速回复问题失败。", e.Message);
            }         
             
        }
        #endregion


        /// <summary>
        /// Builds the identity fields plus the code, the fixed status 014005 and DateTime.Now
        /// formatted as text in the current culture.
        /// </summary>
        private Dictionary<string, string> GetParas_Solve(string qid)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            dict.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));
            dict.Add("externalSystemsCode", "916");
            dict.Add("externalSystemsName", "ISD");
            dict.Add("drasaNixQuestionCode", qid);
            dict.Add("questionCurrentStatusID", "014005");
            dict.Add("closeTime", DateTime.Now.ToString());
            return dict;
        }
        /// <summary>
        /// Array overload used by DoSolve. Only element 0 is read, so both the one-element and
        /// four-element arrays work.
        /// </summary>
        private Dictionary<string, string> GetParas_Solve(string[] pars)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            dict.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));
            dict.Add("externalSystemsCode", "916");
            dict.Add("externalSystemsName", "ISD");
            dict.Add("drasaNixQuestionCode", pars[0]);
            dict.Add("questionCurrentStatusID", "014005");
            dict.Add("closeTime", DateTime.Now.ToString());
            return dict;
        }

        /// <summary>
        /// Needs at least four elements: the code, then the resolve state, service attitude and
        /// overall satisfaction from SubmitSatisfactionForm; fewer elements throw. The suggestion
        /// is always empty, and the submission time is the local time when the form is built.
        /// </summary>
        private Dictionary<string, string> GetParas_Satisfaction(string[] pars)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            dict.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));
            dict.Add("externalSystemsCode", "916");
            dict.Add("externalSystemsName", "ISD");
            dict.Add("drasaNixQuestionCode", pars[0]);
            dict.Add("isSolveID", pars[1]);
            dict.Add("serviceAtitudeID", pars[2]);
            dict.Add("overallSatisfactionID", pars[3]);
            dict.Add("suggestion", "");
            dict.Add("originalSubmissionTime", DateTime.Now.ToString());
            return dict;
        }
        /// <summary>
        /// Display-name lookups read XML files under the application's startup folder, in the
        /// plugin's data directory. Version names and database types each come from one flat file.
        /// </summary>
        public string GetVersionById(string versionid)
        {
            string filePath = Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "ProductVersion.xml");
            return GetXmlData(filePath, versionid);
        }
        public string GetDbTypeById(string dbtypeid)
        {
            string filePath = Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "DataSourceList.xml");
            return GetXmlData(filePath, dbtypeid);
        }
        /// <summary>
        /// Field names are read from ProductLine.xml inside a folder whose name is a fixed prefix
        /// followed by the version id.
        /// </summary>
        public string GetFieldById(string versionid, string fieldid)
        {
            string filePath = Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "U8_" + versionid, "ProductLine.xml");
            return GetXmlData(filePath, fieldid);
        }
        /// <summary>
        /// Module names are read from one file per field, ProductModule_ followed by the field id,
        /// in the same per-version folder.
        /// </summary>
        public string GetModuleById(string versionid, string fieldid, string moduleid)
        {
            string filePath = Path.Combine(Application.StartupPath, "Plugins", "U8QA", "data", "U8_" + versionid, "ProductModule_" + fieldid + ".xml");
            return GetXmlData(filePath, moduleid);
        }

        /// <summary>
        /// Loads the whole file on every call and scans the root's Dic children in order, returning
        /// the DicText of the first one whose DicValue equals the key exactly; no match gives "". A
        /// missing file, bad XML or a Dic without DicValue is logged and also gives "", so callers
        /// cannot tell an error from an unknown id.
        /// </summary>
        private string GetXmlData(string filePath, string key)
        {
            try
            {
                XmlDocument myDoc = new XmlDocument();
                myDoc.Load(filePath);
                XmlNodeList xNodeList = myDoc.DocumentElement.SelectNodes("Dic");
                if (xNodeList != null && xNodeList.Count > 0)
                {
                    for (int i = 0; i < xNodeList.Count; i++)
                    {
                        if (key == xNodeList[i].SelectSingleNode("DicValue").InnerText)
                        {
                            return xNodeList[i].SelectSingleNode("DicText").InnerText;
                        }
                    }
                }
                return "";
            }
            catch (Exception e)
            {
                ISDLogger.Write2Log("从文件加载数据出错", e.Message);
                return "";
            }
        }

        /// <summary>
        /// Releases the components container that InitializeComponent created, then lets Form
        /// dispose the window.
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
        /// Creates the container that Dispose releases and sets only the scaling mode and the
        /// title; the form adds no controls of its own.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "FormQAList";
        }
    }
}
