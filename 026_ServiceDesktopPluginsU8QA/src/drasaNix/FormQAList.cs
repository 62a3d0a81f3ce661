/*
 * Connects an HTML page hosted in a WebBrowser to a remote question service. Public methods start
 * background threads that build string dictionaries, call ysUtility.SendRequest, parse the XML
 * reply and send results back to the page by invoking named script functions. A search saves its
 * nine filter strings in _paras. Paging, history reload, detail loading and prior/next navigation
 * all read that saved array, so Search has to run before them. Credentials for every request come
 * from the shared _ht table, and most workers tell the page about start, outcome and end with tags
 * such as {STA}, {SUCCESS}, {FAIL} and {END}.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace ServiceDesktop.Plugins.U8QA.drasaNix
{
    using DESService = DrasaNix.DESService;

    /// <summary>
    /// ComVisible(true) exposes the public methods to COM. That is what lets script in a WebBrowser
    /// page reach an instance used as the browser's ObjectForScripting. Every public method either
    /// shows UI or starts a background thread, then returns at once.
    /// </summary>
    [ComVisible(true)]
    public class FormQAList : Form
    {
        /// <summary>
        /// Designer container; Dispose releases it only on the disposing path.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Session values shared by every request builder. "isadmin" is unboxed as bool, and
        /// "servercode", "dogid", "operatorid" and "operatorname" are passed through
        /// DESService.DESDeCode with DES_Key. A missing key surfaces as an exception inside the
        /// calling worker's try block.
        /// </summary>
        private Hashtable _ht = null;
        /// <summary>
        /// Browser whose document receives every script callback. Each worker does nothing when it
        /// is null, and all page updates are marshalled onto its thread.
        /// </summary>
        private WebBrowser _wb = null;

        /// <summary>
        /// Total record count from the last successful search. DoLoad compares a row's absolute
        /// position against it to decide whether to disable the Next button.
        /// </summary>
        private int _allCount = 0;

        /// <summary>
        /// Last search parameters as a string array of nine items (state, page index, page size,
        /// code, title, the qstate value, submitter, start date, end date). It stays null until
        /// Search runs.
        /// </summary>
        private object _paras = null;

        /// <summary>
        /// Standard dispose pattern: managed components are released only when called from
        /// Dispose(), never from the finalizer path; the base Form handles the rest.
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
        /// Minimal designer setup: a component container, font-based scaling and a window caption.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FormQAList";
        }

        /// <summary>
        /// Keeps references to the caller's table and browser rather than copies, so later changes
        /// to the table are seen by every request built afterwards.
        /// </summary>
        public FormQAList(Hashtable ht, WebBrowser wb)
        {
            InitializeComponent();

            _ht = ht;
            _wb = wb;
        }

        /// <summary>
        /// Re-runs the last search unchanged on a background thread. It is silently ignored if
        /// Search was never called.
        /// </summary>
        public void GoHistory()
        {
            if (_paras != null)
            {
                Thread th = new Thread(new ParameterizedThreadStart(DoSearch));
                th.IsBackground = true;
                th.Start(_paras);
            }
        }

        /// <summary>
        /// Returns to page 1 of the saved search with a new state filter, on a background thread.
        /// Both values are written into the saved array itself, so later paging and navigation use
        /// them too.
        /// </summary>
        public void GoHistoryEx(string index)
        {
            if (_paras != null)
            {
                try
                {
                   // _paras holds a string[]; array covariance lets it be viewed as object[], and
                   // storing strings into it is allowed. Any exception here is only logged.
                   object[] pars=(object [])_paras;

                    pars[0] = index;
                    pars[1] = "1";

                    Thread th = new Thread(new ParameterizedThreadStart(DoSearch));
                    th.IsBackground = true;
                    th.Start(_paras);
                }
                catch (Exception exp)
                {
                    ISDLogger.Write2Log("GoHistoryEx", exp.Message);
                }
            }
        }

        /// <summary>
        /// Lets page script show a native message box with the given text.
        /// </summary>
        public void MessageFrame(string message)
        {
            ServiceDesktop.Controls.MessageBoxEx.Show(message);
        }

        /// <summary>
        /// Entry point for a list search from the page. It records the filters, replacing any
        /// earlier search, then queries on a background thread so the UI thread is not blocked by
        /// the network call.
        /// </summary>
        public void Search(string state, string pageindex, string countperpage, string qcode, string qtitle, string qstate, string qsubmit, string sdate, string edate)
        {
            // Index order here is relied on by DoSearch, both GetParasData overloads, DoLoad,
            // DoPriorOne and DoNextOne.
            _paras = new string[] { state, pageindex, countperpage, qcode, qtitle, qstate, qsubmit, sdate, edate };

            Thread th = new Thread(new ParameterizedThreadStart(DoSearch));
            th.IsBackground = true;
            th.Start(_paras);
        }

        /// <summary>
        /// Runs the list query and refreshes the page. An empty result (043005) clears rows and
        /// reports a single empty page. A "true" status clears rows, then sends one {DAT} per
        /// record, then SetFilter, then the {OVA} summary. Any other status shows the server's
        /// error text. Whatever happens, the finally block sends {END}, so the page can always
        /// leave its busy state.
        /// </summary>
        private void DoSearch(object paras)
        {
            if (_wb != null)
            {
                try
                {
                    ISDLogger.Info("devuser  测试查询提交问题效率开始");

                    // Non-admin users get an {ADM} notice first, but the search still continues.
                    // GetParasData then restricts it to the operator's own questions.
                    if (!(bool)_ht["isadmin"])
                    {
                        DoSearchCallback(new object[] { "SearchCallback", "{ADM}" });
                    }

                    // This is the same array object as _paras, so edits below persist into the
                    // saved search.
                    string[] pars = (string[])paras;

                    // A page size of zero or less is replaced by "20", for example "0" or "-3".
                    // The change is stored in _paras, so paging arithmetic later uses 20 as well.
                    // A non-numeric size makes int.Parse throw, which is logged, and {END} is
                    // still sent.
                    if (!(int.Parse(pars[2]) > 0))

                    {
                        pars[2] = "20";
                    }

                    Dictionary<string, string> json = GetParasData(pars);

                    ISDLogger.Info("devuser  测试查询提交问题所花时间开始");

                    // Blocking network call; it runs on this worker thread, so the form stays
                    // responsive.
                    string result = ysUtility.SendRequest(ysRequest.ysRequestSubmit, json);

                    ISDLogger.Info("devuser  测试查询提交问题所花时间结束");

                    XmlDocument doc = new XmlDocument();
                    // The reply must be well-formed XML; otherwise LoadXml throws and the catch
                    // only logs the message.
                    doc.LoadXml(result);

                    XmlNode nodeStatusID = doc.SelectSingleNode("message/header/statusID");


                    // Empty-result code: the page is told page 1 of 1 with 0 records. _allCount
                    // keeps its previous value in this branch.
                    if (nodeStatusID.InnerText == "043005")
                    {
                        DeleteRows();

                        // Arguments after the tag are the state filter, page index 1, page size,
                        // page count 1 and record count 0.
                        DoSearchCallback(new object[] { "SearchCallback", "{OVA}", pars[0], 1, pars[2], 1, 0 });
                    }
                    else if (nodeStatusID.InnerText.ToLower() == "true")
                    {
                        // Existing rows are removed before any new row is sent, so rows never mix
                        // results from two queries.
                        DeleteRows();


                        // The record element name is matched exactly as spelled here; records
                        // under any other name are not listed.
                        XmlNodeList nodes = doc.SelectNodes("message/body/bodyContent/recordList/questiton");

                        foreach (XmlNode node in nodes)
                        {
                            string code = node.SelectSingleNode("questionCode").InnerText;
                            string title = node.SelectSingleNode("questionTitle").InnerText;
                            string state = node.SelectSingleNode("questionCurrentStatusName").InnerText;
                            string time = node.SelectSingleNode("submitTime").InnerText;
                            if (!string.IsNullOrEmpty(time))
                            {
                                // The format puts a line break between date and time so the time
                                // shows on a second line in the list cell. Empty values stay
                                // empty, and unparsable ones throw.
                                time = Convert.ToDateTime(time).ToString("yyyy-MM-dd \r\nHH:mm:ss");
                            }
                            string contacter = node.SelectSingleNode("contacterName").InnerText;
                            string ctime = node.SelectSingleNode("closeTime").InnerText;
                            if (!string.IsNullOrEmpty(ctime))
                            {
                                ctime = Convert.ToDateTime(ctime).ToString("yyyy-MM-dd \r\nHH:mm:ss");
                            }
                            string currentstateid = node.SelectSingleNode("questionCurrentStatusID").InnerText;
                            // Action flags for the row: 0 when the status id is empty, otherwise
                            // the bit mask from GetOpParams.
                            int op = 0;
                            if (!string.IsNullOrEmpty(currentstateid))
                            {
                                op = GetOpParams(currentstateid);
                            }

                            // Column order the page receives: code, title, status name, submit
                            // time, contact, close time, action flags as a string.
                            DoSearchCallback(new object[] { "SearchCallback", "{DAT}", code, title, state, time, contacter, ctime, op.ToString() });
                        }

                        var allpagecount = doc.SelectSingleNode("message/body/bodyContent/allPageCount").InnerText;

                        var allRecordCount = doc.SelectSingleNode("message/body/bodyContent/allRecordCount").InnerText;

                        // Echoes the saved filter values back so the page can show them. Null
                        // items become "", and ValidateNullString leaves any other value
                        // unchanged.
                        DoSearchCallback(new object[] { "SetFilter", ValidateNullString(pars[3]), ValidateNullString(pars[4]), ValidateNullString(pars[5]), ValidateNullString(pars[6]), ValidateNullString(pars[7]), ValidateNullString(pars[8]) });
                        // Summary arguments: state, current page index, page size, then the
                        // server's page count and record count as text.
                        DoSearchCallback(new object[] { "SearchCallback", "{OVA}", pars[0], pars[1], pars[2], allpagecount, allRecordCount });
                        // An empty record count leaves _allCount unchanged; a non-numeric one
                        // throws after the page has already been updated.
                        if (!string.IsNullOrEmpty(allRecordCount))
                        {
                            _allCount = Convert.ToInt32(allRecordCount);
                        }
                    }
                    else
                    {
                        // Failure path: the errorMessage node's text is appended to a fixed
                        // failure prefix and shown in a message box.
                        XmlNode nodeError = doc.SelectSingleNode("message/header/errorMessage");

                        ServiceDesktop.Controls.MessageBoxEx.Show("查询数据失败。" + nodeError.InnerText);
                    }
                }
                catch (Exception exp)
                {
                    // Errors are only logged here. The page learns the search ended only through
                    // the {END} sent in finally.
                    ISDLogger.Write2Log("历史问题查询", exp.Message);
                }
                finally
                {
                    ISDLogger.Info("devuser  测试查询提交问题效率结束");

                    // Sent on success, on failure and after exceptions, so the page always gets
                    // exactly one end notice per search.
                    DoSearchCallback(new object[] { "SearchCallback", "{END}" });

                    ISDLogger.Info("devuser  测试查询提交问题效率结束 - 结束通知");
                }
            }
        }

        /// <summary>
        /// The first item of the array is the script function name, and the rest become that
        /// function's arguments. Every script call from DoSearch passes through here and is
        /// marshalled to the browser thread.
        /// </summary>
        private void DoSearchCallback(object para)
        {
            try
            {
                // The direct branch is taken only on the browser's own thread while it is not
                // disposed. A disposed browser goes to the Invoke branch instead, and that failure
                // is caught and logged.
                if (_wb.InvokeRequired == false && _wb.IsDisposed == false)
                {
                    object[] pars = (object[])para;

                    // Example: { "SearchCallback", "{END}" } becomes a call to SearchCallback with
                    // the single argument "{END}".
                    var _p = new object[pars.Length - 1];

                    Array.Copy(pars, 1, _p, 0, pars.Length - 1);

                    _wb.Document.InvokeScript(pars[0].ToString(), _p);
                }
                else
                {
                    // Invoke blocks this worker until the UI thread has run the same method, which
                    // then takes the direct branch.
                    _wb.Invoke(new Action<object>(DoSearchCallback), new object[] { para });
                }
            }
            catch (Exception ex)
            {
                // Script or marshalling errors are only logged, so a failed page update never
                // stops the search worker.
                ISDLogger.Write2Log("[FormQAList] - DoSearchCallback() - catch exception ", ex.Message);
            }
        }

        /// <summary>
        /// Turns null into "" and returns any other value unchanged, so script never receives a
        /// null filter.
        /// </summary>
        private string ValidateNullString(string value)
        {
            return string.IsNullOrEmpty(value) ? "" : value;
        }

        /// <summary>
        /// Builds the list-search request from the saved array: index 0 picks the status set, 1 and
        /// 2 give paging, 3 to 8 give the filters. Index 5 is sent as questionDescription. Admins
        /// filter by the submitter name from index 6; other users are fixed to their own operator
        /// id.
        /// </summary>
        private Dictionary<string, string> GetParasData(string[] paras)
        {
            Dictionary<string, string> jsonPars = new Dictionary<string, string>();

            // The service identifier and password are decoded from _ht on every call, and the
            // decoded password is RSA-encrypted before sending.
            jsonPars.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));

            jsonPars.Add("serviceIdentifierPassword", ServiceDesktop.Utils.RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));

            jsonPars.Add("externalSystemsCode", "916");

            jsonPars.Add("externalSystemsName", "ISD");

            // Index 0 must not be null, because it is trimmed without a check; the state string is
            // turned into a comma-separated list of status codes.
            jsonPars.Add("questionStatus", GetIssueStatus(paras[0].Trim()));

            // Text filters are trimmed, and null becomes an empty string.
            jsonPars.Add("drasaNixQuestionCode", (paras[3] != null) ? paras[3].Trim() : string.Empty);

            jsonPars.Add("questionTitle", (paras[4] != null) ? paras[4].Trim() : string.Empty);

            // The date range goes out exactly as given here, not widened like the navigation
            // overload's end date.
            jsonPars.Add("submitStartTime", paras[7]);

            jsonPars.Add("submitEndTime", paras[8]);

            jsonPars.Add("questionDescription", (paras[5] != null) ? paras[5].Trim() : string.Empty);

            // Unboxing needs "isadmin" to hold a bool; null or another type throws, and the
            // worker's catch handles it.
            if ((bool)_ht["isadmin"])
            {
                jsonPars.Add("submitterUserName", (paras[6] != null) ? paras[6].Trim() : string.Empty);
            }
            else
            {
                jsonPars.Add("submitterUserID", DESService.DESDeCode(_ht["operatorid"].ToString(), DESService.DES_Key));

            }

            // Paging values are passed as the raw strings from the saved array, after DoSearch's
            // page-size default.
            jsonPars.Add("pageIndex", paras[1]);

            jsonPars.Add("pageSize", paras[2]);

            return jsonPars;
        }

        /// <summary>
        /// Request for a single record at an absolute position, used by prior/next navigation. The
        /// page size is 1, so pn acts as the record's position within the filtered result.
        /// </summary>
        private Dictionary<string, string> GetParasData(string questionstatus, string title, string starttime, string endtime, string description, string submitter, int pn)
        {
            Dictionary<string, string> jsonPars = new Dictionary<string, string>();

            jsonPars.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));

            jsonPars.Add("serviceIdentifierPassword", ServiceDesktop.Utils.RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));

            jsonPars.Add("externalSystemsCode", "916");

            jsonPars.Add("externalSystemsName", "ISD");

            jsonPars.Add("questionStatus", GetIssueStatus(questionstatus.Trim()));

            // Left empty here; DoPriorOne and DoNextOne overwrite it afterwards with the saved
            // code filter.
            jsonPars.Add("drasaNixQuestionCode", string.Empty);

            jsonPars.Add("questionTitle", (title != null) ? title.Trim() : string.Empty);

            jsonPars.Add("submitStartTime", starttime);

            // The end date is widened to the last second of that day, so a whole day is covered: a
            // plain date becomes that date at 23:59:59. An empty endtime is sent as it is, as in
            // the list search; an unparsable one throws here, and the caller's catch reports the
            // failure.
            jsonPars.Add("submitEndTime", string.IsNullOrEmpty(endtime) ? endtime : Convert.ToDateTime(endtime).AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss"));

            jsonPars.Add("questionDescription", (description != null) ? description.Trim() : string.Empty);

            if ((bool)_ht["isadmin"])
            {
                jsonPars.Add("submitterUserName", (submitter != null) ? submitter.Trim() : string.Empty);
            }
            else
            {
                jsonPars.Add("submitterUserID", DESService.DESDeCode(_ht["operatorid"].ToString(), DESService.DES_Key));

            }

            // With pageSize "1", page pn holds exactly the pn-th record, for example pn 23 returns
            // the 23rd record overall.
            jsonPars.Add("pageIndex", pn.ToString());

            jsonPars.Add("pageSize", "1");

            return jsonPars;
        }

        /// <summary>
        /// Maps the page's state choice to the status codes the server filters on. "1" gives 12
        /// codes, "3" gives the other 3 (014004, 014005, 014011), and any other value, including
        /// "", gives all 15. The first two sets never overlap and together make up the third.
        /// </summary>
        private string GetIssueStatus(string state)
        {
            string status;

            switch (state)
            {
                case "1":
                    status = "014001,014002,014003,014006,014007,014008,014009,014010,014012,014013,014014,014015";
                    break;
                case "3":
                    status = "014004,014005,014011";
                    break;
                default:
                    status = "014001,014002,014003,014004,014005,014006,014007,014008,014009,014010,014011,014012,014013,014014,014015";
                    break;
            }

            return status;
        }

        /// <summary>
        /// Builds action flags for a list row from its status code. Processing codes set bit 1,
        /// 014005 sets bit 16 and 014004 sets bit 256. Any other code gives 0, and because the
        /// codes are distinct at most one bit is set.
        /// </summary>
        private int GetOpParams(string state)
        {
            int params4Cs = 0;

            // Membership is a substring test on the comma-joined list after trimming, so " 014006
            // " also sets bit 1.
            if ("014002,014003,014006,014007,014009,014013,014014".Contains(state.Trim()))
            {
                params4Cs = params4Cs | 1;//1=可处理 1 - Deal；
            }

            if ("014005" == state.Trim())
            {
                params4Cs = params4Cs | 16;//2=可关闭  3 - NotDeal；
            }

            if ("014004" == state.Trim())
            {
                params4Cs = params4Cs | 256;
            }


            return params4Cs;
        }

        /// <summary>
        /// Page entry point for opening one question's details; row is the 1-based row on the
        /// current page, used for the prev/next button state.
        /// </summary>
        public void Load(string questionID, string row)
        {
            Thread th1 = new Thread(new ParameterizedThreadStart(DoLoad));
            th1.IsBackground = true;
            th1.Start(new string[] { questionID, row });
        }

        /// <summary>
        /// Fills the detail view with two requests in sequence. The first fetches the handling
        /// history, sends {HIS} per step and a {GRA} timeline, and collects supplementary comments.
        /// The second fetches the question record and sends {DAT}, {ATT} per file, and the {BUT}
        /// and {REP} flags. A failure in the first does not stop the second, and {QRP} and {END}
        /// are always sent last.
        /// </summary>
        private void DoLoad(object para)
        {
            if (_wb != null)
            {
                // Filled by the history request and appended to the description in the second
                // request. That is why the history request must run first, and why a failed
                // history leaves the description without supplements.
                StringBuilder sbComments = new StringBuilder();

                try
                {
                    var par = (string[])para;

                    string qid = par[0];

                    // A non-numeric row throws here and skips the whole history part.
                    int current = System.Convert.ToInt32(par[1]);

                    Dictionary<string, string> json = GetParas_Load(qid);

                    string result = ysUtility.SendRequest(ysRequest.ysRequestQuestionDealed, json);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(result);

                    // Needs a prior Search: with _paras null this cast gives null and the indexing
                    // below throws into the catch.
                    object[] paras = (object[])_paras;

                    int pageIndex = Convert.ToInt32(paras[1]);

                    int pageSize = Convert.ToInt32(paras[2]);

                    // Absolute position of the opened row. Example: page size 20, page 3, row 5
                    // gives 20 × 2 + 5 = 45; with _allCount 45, Next is disabled.
                    int allCurrent = pageSize * (pageIndex - 1) + current;

                    // _allCount starts at 0, so before any search that reported a count Next is
                    // always disabled.
                    if (allCurrent >= _allCount)
                    {
                        DoDisableNextButton();
                    }

                    // Position 1 or less is the first record of the result, so Prev is disabled.
                    if (allCurrent <= 1)
                    {
                        DoDisablePreButton();
                    }


                    XmlNode nodeStatusID = doc.SelectSingleNode("message/header/statusID");
                    // Only 043001 counts as success for the history request; any other status
                    // shows the server's error text.
                    if (nodeStatusID.InnerText.ToLower() == "043001")
                    {
                        XmlNodeList nodes = doc.SelectNodes("message/body/bodyContent/recordList/questionDeal");
                        if (nodes != null && nodes.Count > 0)
                        {
                            string sattime = "";
                            string enttime = "";
                            string closetime = "";
                            string laststate = "";

                            // Steps are read in reply order. sattime keeps the first submit-type
                            // time, enttime the first processing time, closetime the last closing
                            // time, and laststate the last non-empty status.
                            foreach (XmlNode node in nodes)
                            {
                                string stime = node["theEntTime"].InnerText;
                                if (!string.IsNullOrEmpty(stime))
                                {
                                    stime = Convert.ToDateTime(stime).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                string stateid = node["questionStateID"].InnerText;
                                string desc = GetCustomerDescription(stateid);

                                // Only the first 014001 or 014002 step is kept as the start time.
                                if (string.IsNullOrEmpty(sattime) && (stateid == "014001" || stateid == "014002"))
                                {
                                    sattime = stime;
                                }
                                // Only the first step in one of these ten processing statuses
                                // gives the handling time.
                                if (string.IsNullOrEmpty(enttime) && (stateid == "014003" || stateid == "014006" || stateid == "014007" || stateid == "014008" || stateid == "014009" || stateid == "014010" || stateid == "014012" || stateid == "014013" || stateid == "014014" || stateid == "014015"))
                                {
                                    enttime = stime;
                                }
                                if (stateid == "014005" || stateid == "014004" || stateid == "014011")//014005：专家组已解决 14005, 014004 :关闭, 014011 :撤消
                                {
                                    // Each later closing step overwrites this, so the last one
                                    // wins. If no processing step came before, the closing time
                                    // also stands in as the handling time.
                                    closetime = stime;
                                    if (string.IsNullOrEmpty(enttime))
                                    {
                                        enttime = closetime;
                                    }
                                }
                                // Steps without a status id are supplementary descriptions, not
                                // status changes, so they never change laststate.
                                if (!string.IsNullOrEmpty(stateid))
                                {
                                    laststate = stateid;
                                }
                                else
                                {
                                    // Supplement text is HTML-encoded before being added to
                                    // markup, with a <br/> and its time in front. Empty opinions
                                    // are skipped.
                                    if (node["handleOpinion"] != null && node["handleOpinion"].InnerText != string.Empty)
                                    {
                                        sbComments.Append("<br/>");
                                        sbComments.Append(stime);
                                        sbComments.Append(" 补充描述：<br/>");
                                        sbComments.Append(WebUtility.HtmlEncode(node["handleOpinion"].InnerText));
                                    }
                                }


                                // Only status-bearing steps become history lines, each with its
                                // time and the customer text from GetCustomerDescription.
                                if (!string.IsNullOrEmpty(stateid))
                                {
                                    DoLoadCallback(new object[] { "{HIS}", stime, desc });
                                }
                            }

                            // Timeline arguments: start, handling and close times, and a stage of
                            // "0", "1" or "2" from GetCurrentStatus. A history with no status
                            // steps gives stage "1".
                            DoLoadCallback(new object[] { "{GRA}", sattime, enttime, closetime, GetCurrentStatus(laststate) });
                        }
                    }
                    else
                    {
                        XmlNode nodeError = doc.SelectSingleNode("message/header/errorMessage");

                        ServiceDesktop.Controls.MessageBoxEx.Show("问题信息加载失败。" + nodeError.InnerText);
                    }
                }
                catch (Exception ex)
                {
                    ServiceDesktop.Controls.MessageBoxEx.Show("处理流程加载失败。" + ex.Message);
                    ISDLogger.Write2Log("处理流程加载失败", ex.Message);
                }

                // Second request, for the question record itself. It runs even when the history
                // part failed.
                try
                {
                    string qid = ((string[])para)[0];

                    Dictionary<string, string> json = GetParas_Load(qid);

                    string result = ysUtility.SendRequest(ysRequest.ysRequestQuestionLePao, json);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(result);

                    XmlNode nodeStatusID = doc.SelectSingleNode("message/header/statusID");


                    if (nodeStatusID.InnerText.ToLower() == "043001")
                    {
                        string submitter = doc.SelectSingleNode("message/body/bodyContent/submitterName").InnerText;

                        string stime = doc.SelectSingleNode("message/body/bodyContent/firstSubmitTime").InnerText;
                        if (!string.IsNullOrEmpty(stime))
                        {
                            stime = Convert.ToDateTime(stime).ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        string state = doc.SelectSingleNode("message/body/bodyContent/currentProblemStateID").InnerText;

                        string sState = doc.SelectSingleNode("message/body/bodyContent/currentProblemStateName").InnerText;

                        string contacter = doc.SelectSingleNode("message/body/bodyContent/contacterName").InnerText;

                        string phone = doc.SelectSingleNode("message/body/bodyContent/contacterTel").InnerText;

                        string email = doc.SelectSingleNode("message/body/bodyContent/contacterEmail").InnerText;

                        string version = doc.SelectSingleNode("message/body/bodyContent/productVersionName").InnerText;

                        string area = doc.SelectSingleNode("message/body/bodyContent/fieldName").InnerText;

                        string module = doc.SelectSingleNode("message/body/bodyContent/moduleName").InnerText;

                        string database = doc.SelectSingleNode("message/body/bodyContent/dbTypeName").InnerText;

                        string closeTime = doc.SelectSingleNode("message/body/bodyContent/closeTime").InnerText;
                        if (!string.IsNullOrEmpty(closeTime))
                        {
                            closeTime = Convert.ToDateTime(closeTime).ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        string description = doc.SelectSingleNode("message/body/bodyContent/questionDescription").InnerText;

                        // The description is encoded before the supplement markup is appended, so
                        // the <br/> tags in sbComments stay as markup.
                        description = WebUtility.HtmlEncode(description) + sbComments.ToString();

                        string ysJudge = string.Empty;
                        //014004：客户关闭 014011：客户取消 014005：专家组已解决
                        if (state == "014004" || state == "014005" || state == "014011")
                        {
                            // The handling suggestion is read only for these three final statuses;
                            // otherwise an empty string is sent.
                            ysJudge = doc.SelectSingleNode("message/body/bodyContent/handlingSuggestion").InnerText;
                        }

                        string title = doc.SelectSingleNode("message/body/bodyContent/questionTitle").InnerText;

                        // Line breaks become <br/> after encoding, so the inserted tags are not
                        // escaped.
                        description = description.Replace("\n", "<br/>");

                        // Argument order the page's LoadCallback receives after the tag; adding a
                        // field here means changing the script's parameter list too.
                        DoLoadCallback(new object[] { "{DAT}", qid, submitter, stime, sState, contacter, phone, email, version, area, module, database, closeTime, description, ysJudge, title });

                        XmlNodeList nodes = doc.SelectNodes("message/body/bodyContent/files/file");

                        if (nodes != null && nodes.Count > 0)
                        {
                            foreach (XmlNode node in nodes)
                            {
                                string name = node["name"].InnerText;
                                string url = node["url"].InnerText;

                                DoLoadCallback(new object[] { "{ATT}", name, url });
                            }
                        }

                        // The {BUT} flag is sent for every status except 014005.
                        if (state != "014005")
                        {
                            DoLoadCallback(new object[] { "{BUT}" });
                        }

                        // The {REP} flag is sent only for these eight statuses.
                        if (state == "014001" || state == "014004" || state == "014005" || state == "014008" || state == "014010" || state == "014011" || state == "014012" || state == "014015")
                        {
                            DoLoadCallback(new object[] { "{REP}" });
                        }
                    }
                    else
                    {
                        XmlNode nodeError = doc.SelectSingleNode("message/header/errorMessage");

                        ServiceDesktop.Controls.MessageBoxEx.Show("问题信息加载失败。" + nodeError.InnerText);
                    }
                }
                catch (Exception ex)
                {
                    ServiceDesktop.Controls.MessageBoxEx.Show("问题信息加载失败。" + ex.Message);
                    ISDLogger.Write2Log("问题信息加载失败", ex.Message);
                }
                finally
                {
                    // Sent in this order after every detail load, successful or not, so the page
                    // always gets its closing notices.
                    DoLoadCallback(new object[] { "{QRP}" });

                    DoLoadCallback(new object[] { "{END}" });
                }
            }
        }

        /// <summary>
        /// Unlike DoSearchCallback, the whole array, tag included, becomes LoadCallback's
        /// arguments, and the function name is fixed.
        /// </summary>
        private void DoLoadCallback(object para)
        {
            try
            {
                if (_wb.InvokeRequired == false && _wb.IsDisposed == false)
                {
                    object[] pars = (object[])para;

                    _wb.Document.InvokeScript("LoadCallback", pars);
                }
                else
                {
                    _wb.Invoke(new Action<object>(DoLoadCallback), new object[] { para });
                }
            }
            catch (Exception ex)
            {
                ISDLogger.Write2Log("[FormQAList] - DoLoadCallback() - catch exception : ", ex.Message);
            }
        }


        /// <summary>
        /// Smallest request shape: credentials plus the question code. Both detail requests in
        /// DoLoad use it.
        /// </summary>
        private Dictionary<string, string> GetParas_Load(string qid)
        {
            Dictionary<string, string> jsonPars = new Dictionary<string, string>();

            jsonPars.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));

            jsonPars.Add("serviceIdentifierPassword", ServiceDesktop.Utils.RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));

            jsonPars.Add("externalSystemsCode", "916");

            jsonPars.Add("externalSystemsName", "ISD");

            jsonPars.Add("drasaNixQuestionCode", qid);

            return jsonPars;
        }

        /// <summary>
        /// Maps a status code to the customer-facing text shown in the history list. "" has its own
        /// text for supplementary steps, and any unknown code gives "".
        /// </summary>
        private string GetCustomerDescription(string statusid)
        {
            string description;

            switch (statusid)
            {
                case "014001":
                    description = "您提交的问题已接收";
                    break;
                case "014002":
                    description = "您提交的问题待分派到专家组，请耐心等待";
                    break;
                case "014003":
                    description = "用户验证未通过，已转回给专家组重新处理";
                    break;
                case "014004":
                    description = "用户验证已通过，给您提供的服务已结束";
                    break;
                case "014005":
                    description = "您提交的问题专家组已给解决，等待您的验证";
                    break;
                case "014006":
                    description = "专家组人员已接受您的问题，正在处理中，请耐心等待";
                    break;
                case "014007":
                    description = "专家组人员已经解决了您的问题，等待总部支持人员验证后告知您";
                    break;
                case "014008":
                    description = "您的问题已退回，请根据退回的提示重新提交";
                    break;
                case "014009":
                    description = "您的问题已转给专家组处理，请耐心等待";
                    break;
                case "014010":
                    description = "总部支持人验证发现未解决，已转回给专家组重新处理，请耐心等待";
                    break;
                case "014011":
                    description = "您提交的问题已经撤销，给您提供的服务已结束";
                    break;
                case "014012":
                    description = "您的问题已升级为现场服务，请等待服务专家上门服务";
                    break;
                case "014013":
                    description = "您的问题转回给总部专家组进行解决，请耐心等待";
                    break;
                case "014014":
                    description = "您的问题服务专家已经解决，等待您的验证";
                    break;
                case "014015":
                    description = "您的问题已由服务专家组转给研发专家组进行解决，请耐心等待";
                    break;//状态为空时代表补充描述
                case "":
                    description = "[您对问题描述进行补充]";
                    break;
                default:
                    description = "";
                    break;
            }

            return description;
        }

        /// <summary>
        /// Reduces a status code to the timeline stage sent with {GRA}. 014001 and 014002 give "0",
        /// 014004 and 014005 give "2", and everything else, including "", gives "1".
        /// </summary>
        private string GetCurrentStatus(string status)
        {
            string currentstatus;

            switch (status)
            {
                case "014001":
                case "014002":
                    currentstatus = "0";
                    break;
                case "014005":
                case "014004":
                    currentstatus = "2";
                    break;
                default:
                    currentstatus = "1";
                    break;
            }

            return currentstatus;
        }

        /// <summary>
        /// Shows the supplement input dialog modally over the browser's form, then sends the text
        /// on a background thread. Any result other than OK does nothing.
        /// </summary>
        public void Replenish(string qid)
        {
            var inputForm = new InputDescriptionForm();
            // Runs on the calling thread and blocks it until the dialog closes; the owner is the
            // form that contains the browser.
            var res=inputForm.ShowDialog(this._wb.FindForm());

            if (res != DialogResult.OK)
                return;
            
                Thread th = new Thread(new ParameterizedThreadStart(DoReplenish));
                th.IsBackground = true;
                th.Start(new string[] { qid, inputForm.Reason });
            
        }

        /// <summary>
        /// Submits a supplementary description for a question. Only status 043001 counts as
        /// success, and any other status or exception shows a message and reports {FAIL}.
        /// </summary>
        private void DoReplenish(object para)
        {
            if (_wb != null)
            {
                try
                {
                    // The start notice goes through DoReCallback, so the page's ReCallback
                    // receives {STA}, while the outcome below goes to ReplenishCallback.
                    DoReCallback(new object[] { "{STA}" });

                    var pars = (string[])para;

                    Dictionary<string, string> json = GetParas_Replenish(pars[0], pars[1]);

                    string result = ysUtility.SendRequest(ysRequest.ysRequestSubmitSuppliment, json);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(result);

                    XmlNode nodeStatusID = doc.SelectSingleNode("message/header/statusID");


                    if (nodeStatusID.InnerText.ToLower() == "043001")
                    {
                        DoReplenishCallback(new object[] { "{SUCCESS}" });
                    }
                    else
                    {
                        XmlNode nodeError = doc.SelectSingleNode("message/header/errorMessage");

                        ServiceDesktop.Controls.MessageBoxEx.Show("问题补充失败。" + nodeError.InnerText);
                        DoReplenishCallback(new object[] { "{FAIL}" });
                    }
                }
                catch (Exception ex)
                {

                    ServiceDesktop.Controls.MessageBoxEx.Show("问题补充失败。" + ex.Message);
                    ISDLogger.Write2Log("问题补充失败。", ex.Message);
                    DoReplenishCallback(new object[] { "{FAIL}" });
                }
            }
        }

        /// <summary>
        /// The whole array becomes ReplenishCallback's arguments. There is no try/catch or disposed
        /// check here, so exceptions go back to the worker.
        /// </summary>
        private void DoReplenishCallback(object para)
        {
            if (_wb.InvokeRequired == false)
            {
                object[] pars = (object[])para;

                _wb.Document.InvokeScript("ReplenishCallback", pars);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoReplenishCallback), new object[] { para });
            }
        }

        /// <summary>
        /// The supplement carries the operator's decoded id and name from _ht as the author, and
        /// the dialog text as its content.
        /// </summary>
        private Dictionary<string, string> GetParas_Replenish(string qid, string reason)
        {
            Dictionary<string, string> jsonPars = new Dictionary<string, string>();

            jsonPars.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));

            jsonPars.Add("serviceIdentifierPassword", ServiceDesktop.Utils.RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));

            jsonPars.Add("externalSystemsCode", "916");

            jsonPars.Add("externalSystemsName", "ISD");

            jsonPars.Add("drasaNixQuestionCode", qid);

            jsonPars.Add("supplementCode", DESService.DESDeCode(_ht["operatorid"].ToString(), DESService.DES_Key));

            jsonPars.Add("supplementName", DESService.DESDeCode(_ht["operatorname"].ToString(), DESService.DES_Key));

            jsonPars.Add("supplementContext", reason);

            return jsonPars;
        }

        /// <summary>
        /// Shows the reason dialog and, only on OK, sends the return request with that reason on a
        /// background thread.
        /// </summary>
        public void Re(string qid)
        {
            var inputForm = new InputReasonForm();
            var res = inputForm.ShowDialog(this._wb.FindForm());

            if (res != DialogResult.OK)
                return;

            Thread th = new Thread(new ParameterizedThreadStart(DoRe));
            th.IsBackground = true;
            th.Start(new string[] { qid, inputForm.Reason });
        }

        /// <summary>
        /// Sends the return request and reports through ReCallback: {STA} first, then {SUCCESS} for
        /// status 043001, or {FAIL} after a message box on any other status or exception.
        /// </summary>
        private void DoRe(object para)
        {
            if (_wb != null)
            {
                try
                {
                    DoReCallback(new object[] { "{STA}" });

                    var pars = (string[])para;

                    Dictionary<string, string> json = GetParas_Re(pars[0], pars[1]);

                    string result = ysUtility.SendRequest(ysRequest.ysRequestReject, json);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(result);

                    XmlNode nodeStatusID = doc.SelectSingleNode("message/header/statusID");


                    if (nodeStatusID.InnerText.ToLower() == "043001")
                    {
                        DoReCallback(new object[] { "{SUCCESS}" });
                    }
                    else
                    {
                        XmlNode nodeError = doc.SelectSingleNode("message/header/errorMessage");

                        ServiceDesktop.Controls.MessageBoxEx.Show("问题退回失败。" + nodeError.InnerText);
                        DoReCallback(new object[] { "{FAIL}" });
                    }
                }
                catch (Exception ex)
                {
                    ServiceDesktop.Controls.MessageBoxEx.Show("问题退回失败。" + ex.Message);
                    ISDLogger.Write2Log("问题退回失败。", ex.Message);
                    DoReCallback(new object[] { "{FAIL}" });
                }
            }
        }

        /// <summary>
        /// Marshals to the browser thread when needed and passes the whole array to ReCallback; the
        /// same pattern is used by the other action callbacks.
        /// </summary>
        private void DoReCallback(object para)
        {
            if (_wb.InvokeRequired == false)
            {
                object[] pars = (object[])para;

                _wb.Document.InvokeScript("ReCallback", pars);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoReCallback), new object[] { para });
            }
        }

        /// <summary>
        /// Return request: question code, the operator's decoded id and name as returner, and the
        /// reason typed in the dialog.
        /// </summary>
        private Dictionary<string, string> GetParas_Re(string qid, string reason)
        {
            Dictionary<string, string> jsonPars = new Dictionary<string, string>();

            jsonPars.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));

            jsonPars.Add("serviceIdentifierPassword", ServiceDesktop.Utils.RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));

            jsonPars.Add("externalSystemsCode", "916");

            jsonPars.Add("externalSystemsName", "ISD");

            jsonPars.Add("drasaNixQuestionCode", qid);

            jsonPars.Add("returnerUserID", DESService.DESDeCode(_ht["operatorid"].ToString(), DESService.DES_Key));

            jsonPars.Add("returnerName", DESService.DESDeCode(_ht["operatorname"].ToString(), DESService.DES_Key));

            jsonPars.Add("returnReason", reason);

            return jsonPars;
        }

        /// <summary>
        /// Marks a question solved after the satisfaction dialog closes.
        /// </summary>
        public void Solve(string qid)
        {
            var inputForm = new SubmitSatisfactionForm();
            var res = inputForm.ShowDialog(this._wb.FindForm());

            // The thread is created before the dialog result is checked, so the close request is
            // sent whether the dialog was confirmed or not.
            Thread th = new Thread(new ParameterizedThreadStart(DoSolve));
            th.IsBackground = true;

            // OK adds the three ratings, giving a four-item array. Otherwise only the code is
            // sent, and DoSolve then skips the satisfaction request.
            if (res == DialogResult.OK)
            {
                th.Start(new string[] { qid, inputForm.ResolveState, inputForm.ServiceAttitude, inputForm.Satisfaction });
            }
            else
            {
                th.Start(new string[] { qid });
            }
        }

        /// <summary>
        /// Closes a question without showing the rating dialog; DoSolve gets a one-item array, so
        /// no satisfaction is sent.
        /// </summary>
        public void SolveEx(string qid)
        {
            Thread th = new Thread(new ParameterizedThreadStart(DoSolve));
            th.IsBackground = true;

            th.Start(new string[] { qid });
        }

        /// <summary>
        /// Sends the close request, reports through SolveCallback, then submits ratings only when
        /// four items were given.
        /// </summary>
        private void DoSolve(object para)
        {
            if (_wb != null)
            {
                try
                {
                    DoSolveCallback(new object[] { "{STA}" });

                    var pars = (string[])para;

                    Dictionary<string, string> json = GetParas_Solve(pars);

                    // The close request always asks for status 014005 with the local current time
                    // as close time.
                    string result = ysUtility.SendRequest(ysRequest.ysRequestClose, json);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(result);

                    XmlNode nodeStatusID = doc.SelectSingleNode("message/header/statusID");


                    if (nodeStatusID.InnerText.ToLower() == "043001")
                    {
                        DoSolveCallback(new object[] { "{SUCCESS}" });
                    }
                    else
                    {
                        XmlNode nodeError = doc.SelectSingleNode("message/header/errorMessage");

                        ServiceDesktop.Controls.MessageBoxEx.Show("问题解决失败。" + nodeError.InnerText);
                        DoSolveCallback(new object[] { "{FAIL}" });
                    }

                    // Ratings are sent after the close outcome has already been reported, and
                    // their failure is only logged, so it never changes what the page was told.
                    if (pars != null)
                    {
                        if (pars.Length == 4)
                        {

                            try
                            {
                                Dictionary<string, string> jsons = GetParas_Satisfaction(pars);

                                string result1 = ysUtility.SendRequest(ysRequest.ysRequestQuestionSatisfaction, jsons);

                                XmlDocument doc1 = new XmlDocument();
                                doc1.LoadXml(result1);

                                // The satisfaction reply counts as failed only when errorMessage
                                // has text; a missing node throws into the inner catch and is
                                // logged.
                                XmlNode nodeError = doc1.SelectSingleNode("message/header/errorMessage");

                                if (!string.IsNullOrEmpty(nodeError.InnerText))
                                {
                                    ISDLogger.Write2Log("提交满意度失败。", nodeError.InnerText);
                                }

                            }
                            catch (Exception exp1)
                            {
                                ISDLogger.Write2Log("提交满意度失败。", exp1.Message);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    ServiceDesktop.Controls.MessageBoxEx.Show("问题解决失败。" + ex.Message);
                    ISDLogger.Write2Log("问题解决失败。", ex.Message);
                    DoSolveCallback(new object[] { "{FAIL}" });
                }
            }
        }

        /// <summary>
        /// Same marshalling pattern as DoReCallback, targeting SolveCallback.
        /// </summary>
        private void DoSolveCallback(object para)
        {
            if (_wb.InvokeRequired == false)
            {
                object[] pars = (object[])para;

                _wb.Document.InvokeScript("SolveCallback", pars);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoSolveCallback), new object[] { para });
            }
        }

        /// <summary>
        /// Calls the page's DisableNextButton with no arguments, on the browser thread.
        /// </summary>
        private void DoDisableNextButton()
        {
            if (_wb.InvokeRequired == false)
            {
                _wb.Document.InvokeScript("DisableNextButton");
            }
            else
            {
                _wb.Invoke(new Action(DoDisableNextButton));
            }
        }

        /// <summary>
        /// Calls the page's DisablePreButton with no arguments, on the browser thread.
        /// </summary>
        private void DoDisablePreButton()
        {
            if (_wb.InvokeRequired == false)
            {
                _wb.Document.InvokeScript("DisablePreButton");
            }
            else
            {
                _wb.Invoke(new Action(DoDisablePreButton));
            }
        }

        /// <summary>
        /// Rating without closing: the satisfaction dialog must be confirmed, then the four-item
        /// array goes to DoEvaluation.
        /// </summary>
        public void Evaluation(string qid)
        {
            var inputForm = new SubmitSatisfactionForm();
            var res = inputForm.ShowDialog(this._wb.FindForm());

            if (res != DialogResult.OK)
                return;

            Thread th = new Thread(new ParameterizedThreadStart(DoEvaluation));
            th.IsBackground = true;
            th.Start(new string[] { qid, inputForm.ResolveState, inputForm.ServiceAttitude, inputForm.Satisfaction });
        }

        /// <summary>
        /// Submits the satisfaction ratings alone and reports through EvaluationCallback.
        /// </summary>
        private void DoEvaluation(object para)
        {
            if (_wb != null)
            {
                try
                {
                    DoEvaluationCallback(new object[] { "{STA}" });

                    var pars = (string[])para;

                    Dictionary<string, string> json = GetParas_Satisfaction(pars);

                    string result = ysUtility.SendRequest(ysRequest.ysRequestQuestionSatisfaction, json);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(result);

                    XmlNode nodeError = doc.SelectSingleNode("message/header/errorMessage");


                    // Success means an empty errorMessage; statusID is not checked. A missing
                    // errorMessage node throws, and the catch reports {FAIL}.
                    if (string.IsNullOrEmpty(nodeError.InnerText))
                    {
                        DoEvaluationCallback(new object[] { "{SUCCESS}" });
                    }
                    else
                    {
                        ServiceDesktop.Controls.MessageBoxEx.Show("问题评价失败。" + nodeError.InnerText);
                        ISDLogger.Write2Log("问题评价失败。", nodeError.InnerText);
                        DoEvaluationCallback(new object[] { "{FAIL}" });
                    }
                }
                catch (Exception ex)
                {
                    ServiceDesktop.Controls.MessageBoxEx.Show("问题评价失败。" + ex.Message);
                    ISDLogger.Write2Log("问题评价失败。", ex.Message);
                    DoEvaluationCallback(new object[] { "{FAIL}" });
                }
            }
        }

        /// <summary>
        /// Same marshalling pattern as DoReCallback, targeting EvaluationCallback.
        /// </summary>
        private void DoEvaluationCallback(object para)
        {
            if (_wb.InvokeRequired == false)
            {
                object[] pars = (object[])para;

                _wb.Document.InvokeScript("EvaluationCallback", pars);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoEvaluationCallback), new object[] { para });
            }
        }

        /// <summary>
        /// Finds the question before the given row across the whole filtered result, not just the
        /// current page, on a background thread.
        /// </summary>
        public void PriorOne(string qnumber, string row)
        {
            Thread th = new Thread(new ParameterizedThreadStart(DoPriorOne));
            th.IsBackground = true;
            th.Start(new string[] { qnumber, row });
        }

        /// <summary>
        /// Requests the single record one position before the current one and reports its code
        /// through PriorOneCallback. Needs a prior Search, because it reads the saved filters and
        /// paging from _paras.
        /// </summary>
        private void DoPriorOne(object para)
        {
            if (_wb != null)
            {
                try
                {
                    DoPriorOneCallback(new object[] { "{STA}" });

                    var pars = (string[])para;

                    string number = pars[0];

                    int current = System.Convert.ToInt32(pars[1]);


                    // Filters come from the saved search. Index 5 is passed on as the description
                    // filter, as in the list search.
                    var pp = (object[])_paras;

                    string state = (string)pp[0];

                    string title = (string)pp[4];
                    string description = (string)pp[5];
                    string submitter = (string)pp[6];
                    string starttime = (string)pp[7];
                    string endtime = (string)pp[8];

                    int pageIndex = Convert.ToInt32(pp[1]);

                    int pageSize = Convert.ToInt32(pp[2]);

                    // Example: page size 20, page 2, row 1 gives 20 × 1 + 1 − 1 = 20, the last
                    // record of page 1.
                    int allCurrent = pageSize * (pageIndex - 1) + current - 1;

                    // The single-record overload widens the end date and uses page size 1, so page
                    // allCurrent is exactly that record.
                    Dictionary<string, string> json = GetParasData(state, title, starttime, endtime, description, submitter, allCurrent);
                    // Replaces the empty code set by the overload with the trimmed code filter
                    // from the saved search.
                    json["drasaNixQuestionCode"] = pp[3] != null ? ((string)pp[3]).Trim() : string.Empty;

                    string result = ysUtility.SendRequest(ysRequest.ysRequestSubmit, json);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(result);

                    XmlNode nodeStatusID = doc.SelectSingleNode("message/header/statusID");


                    // Empty result at that position means there is no earlier record.
                    if (nodeStatusID.InnerText == "043005")
                    {
                        ServiceDesktop.Controls.MessageBoxEx.Show("没有上一个问题。");
                        DoPriorOneCallback(new object[] { "{FAIL}" });
                    }
                    else if (nodeStatusID.InnerText.ToLower() == "true")
                    {
                        XmlNode node = doc.SelectSingleNode("message/body/bodyContent/recordList/questiton");
                        string code = node.SelectSingleNode("questionCode").InnerText;

                        // If the server returns the current question's own code, it is treated as
                        // having no earlier record, and that code is sent with {FAIL}.
                        if (code == number)
                        {
                            ServiceDesktop.Controls.MessageBoxEx.Show("没有上一个问题。");
                            DoPriorOneCallback(new object[] { "{FAIL}", code });
                        }
                        else
                        {
                            DoPriorOneCallback(new object[] { "{SUCCESS}", code });
                        }
                    }
                    else
                    {
                        ServiceDesktop.Controls.MessageBoxEx.Show("查找上一个问题失败。");
                        DoPriorOneCallback(new object[] { "{FAIL}" });
                    }
                }
                catch (Exception ex)
                {
                    ServiceDesktop.Controls.MessageBoxEx.Show("查找上一个问题失败。" + ex.Message);
                    ISDLogger.Write2Log("查找上一个问题失败。", ex.Message);
                    DoPriorOneCallback(new object[] { "{FAIL}" });
                }
            }
        }

        /// <summary>
        /// Same marshalling pattern as DoReCallback, targeting PriorOneCallback.
        /// </summary>
        private void DoPriorOneCallback(object para)
        {
            if (_wb.InvokeRequired == false)
            {
                object[] pars = (object[])para;

                _wb.Document.InvokeScript("PriorOneCallback", pars);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoPriorOneCallback), new object[] { para });
            }
        }

        /// <summary>
        /// Finds the question after the given row across the whole filtered result, on a background
        /// thread.
        /// </summary>
        public void NextOne(string qnumber, string row)
        {
            Thread th = new Thread(new ParameterizedThreadStart(DoNextOne));
            th.IsBackground = true;
            th.Start(new string[] { qnumber, row });
        }

        /// <summary>
        /// Mirror of DoPriorOne, moving one position forward and reporting through NextOneCallback.
        /// </summary>
        private void DoNextOne(object para)
        {
            if (_wb != null)
            {
                try
                {
                    DoNextOneCallback(new object[] { "{STA}" });

                    var pars = (string[])para;

                    string number = pars[0];

                    int current = System.Convert.ToInt32(pars[1]);

                    var pp = (object[])_paras;

                    string state = (string)pp[0];

                    string title = (string)pp[4];
                    string description = (string)pp[5];
                    string submitter = (string)pp[6];
                    string starttime = (string)pp[7];
                    string endtime = (string)pp[8];

                    int pageIndex = Convert.ToInt32(pp[1]);

                    int pageSize = Convert.ToInt32(pp[2]);

                    // Example: page size 20, page 1, row 20 gives 0 + 20 + 1 = 21, the first
                    // record of page 2.
                    int allCurrent = pageSize * (pageIndex - 1) + current + 1;

                    Dictionary<string, string> json = GetParasData(state, title, starttime, endtime, description, submitter, allCurrent);
                    json["drasaNixQuestionCode"] = pp[3] != null ? ((string)pp[3]).Trim() : string.Empty;

                    string result = ysUtility.SendRequest(ysRequest.ysRequestSubmit, json);

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(result);

                    XmlNode nodeStatusID = doc.SelectSingleNode("message/header/statusID");


                    if (nodeStatusID.InnerText == "043005")
                    {
                        ServiceDesktop.Controls.MessageBoxEx.Show("没有下一个问题。");
                        DoNextOneCallback(new object[] { "{FAIL}" });
                    }
                    else if (nodeStatusID.InnerText.ToLower() == "true")
                    {
                        XmlNode node = doc.SelectSingleNode("message/body/bodyContent/recordList/questiton");
                        string code = node.SelectSingleNode("questionCode").InnerText;

                        // There is no same-code check here; whatever code comes back is reported
                        // as the next question.
                        DoNextOneCallback(new object[] { "{SUCCESS}", code });
                    }
                    else
                    {
                        ServiceDesktop.Controls.MessageBoxEx.Show("查找下一个问题失败。");
                        DoNextOneCallback(new object[] { "{FAIL}" });
                    }
                }
                catch (Exception ex)
                {
                    ServiceDesktop.Controls.MessageBoxEx.Show("查找下一个问题失败。" + ex.Message);
                    ISDLogger.Write2Log("查找下一个问题失败。", ex.Message);
                    DoNextOneCallback(new object[] { "{FAIL}" });
                }
            }
        }

        /// <summary>
        /// Same marshalling pattern as DoReCallback, targeting NextOneCallback.
        /// </summary>
        private void DoNextOneCallback(object para)
        {
            if (_wb.InvokeRequired == false)
            {
                object[] pars = (object[])para;

                _wb.Document.InvokeScript("NextOneCallback", pars);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoNextOneCallback), new object[] { para });
            }
        }

        /// <summary>
        /// Calls the page's DeleteRows on the browser thread so old rows are gone before new
        /// results arrive.
        /// </summary>
        private void DeleteRows()
        {
            if (_wb.InvokeRequired == false)
            {
                _wb.Document.InvokeScript("DeleteRows");
            }
            else
            {
                _wb.Invoke(new Action(DeleteRows));
            }
        }

        /// <summary>
        /// Builds the same close request as the array overload, from a bare question code.
        /// </summary>
        private Dictionary<string, string> GetParas_Solve(string qid)
        {
            Dictionary<string, string> jsonPars = new Dictionary<string, string>();

            jsonPars.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));

            jsonPars.Add("serviceIdentifierPassword", ServiceDesktop.Utils.RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));

            jsonPars.Add("externalSystemsCode", "916");

            jsonPars.Add("externalSystemsName", "ISD");

            jsonPars.Add("drasaNixQuestionCode", qid);

            jsonPars.Add("questionCurrentStatusID", "014005");

            // The close time is the local current time in the current culture's default string
            // format.
            jsonPars.Add("closeTime", DateTime.Now.ToString());

            return jsonPars;
        }

        /// <summary>
        /// Close request for DoSolve: only item 0 of the array is used, so both the one-item and
        /// the four-item arrays work.
        /// </summary>
        private Dictionary<string, string> GetParas_Solve(string[] pars)
        {
            Dictionary<string, string> jsonPars = new Dictionary<string, string>();

            jsonPars.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));

            jsonPars.Add("serviceIdentifierPassword", ServiceDesktop.Utils.RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));

            jsonPars.Add("externalSystemsCode", "916");

            jsonPars.Add("externalSystemsName", "ISD");

            jsonPars.Add("drasaNixQuestionCode", pars[0]);

            jsonPars.Add("questionCurrentStatusID", "014005");

            jsonPars.Add("closeTime", DateTime.Now.ToString());

            return jsonPars;
        }

        /// <summary>
        /// Satisfaction request: items 1 to 3 are the dialog's resolve, attitude and overall
        /// ratings, sent as given, with an empty suggestion.
        /// </summary>
        private Dictionary<string, string> GetParas_Satisfaction(string[] pars)
        {
            Dictionary<string, string> jsonPars = new Dictionary<string, string>();

            jsonPars.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));

            jsonPars.Add("serviceIdentifierPassword", ServiceDesktop.Utils.RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));

            jsonPars.Add("externalSystemsCode", "916");

            jsonPars.Add("externalSystemsName", "ISD");

            jsonPars.Add("drasaNixQuestionCode", pars[0]);

            jsonPars.Add("isSolveID", pars[1]);

            jsonPars.Add("serviceAtitudeID", pars[2]);

            jsonPars.Add("overallSatisfactionID", pars[3]);

            jsonPars.Add("suggestion", "");

            // The time is stamped when the request is built, in the current culture's default
            // DateTime format.
            jsonPars.Add("originalSubmissionTime", DateTime.Now.ToString());

            return jsonPars;
        }
    }
}
