/*
 * Acts as the COM-visible scripting object for a hosted WebBrowser, whose page script calls
 * Search, GoHistory, Load and MessageFrame. Each query runs on a background thread. The thread
 * builds a request dictionary from the Hashtable credentials, sends it through Utility and parses
 * the XML reply. Results go back by invoking JavaScript functions on the page. Search sends {DAT}
 * rows and an {OVA} totals row to SearchCallback, plus a SetFilter call; Load sends {DAT}, {HIS}
 * and {GRA} rows to LoadCallback. A finally block then sends {END}, after marshalling to the
 * browser's UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using DrasaNix;
using System.Xml;
using System.Text;
using ServiceDesktop.Utils;
using ServiceDesktop.Controls;

namespace ServiceDesktop.Plugins.SPQ.drasaNix
{
    [ComVisible(true)]
    public class FormHLList:Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// GetParasData and GetParas_Load read its "servercode" and "dogid" entries; if either is
        /// missing, building a request throws, and the caller's catch handles it.
        /// </summary>
        private Hashtable _ht = null;
        private WebBrowser _wb = null;

        /// <summary>
        /// Holds the last Search arguments, which GoHistory replays; it stays null, and GoHistory
        /// does nothing, until Search has run. DoSearch may overwrite element 2 of this same array,
        /// so a replay sees the corrected page size.
        /// </summary>
        object _paras = null;

        public FormHLList(Hashtable ht, WebBrowser wb)
        {
            InitializeComponent();

            _ht = ht;
            _wb = wb;
        }

        public void GoHistory()
        {
            if (_paras != null)
            {
                // A background thread lets the script call return at once and does not keep the
                // process alive.
                Thread t = new Thread(new ParameterizedThreadStart(DoSearch));
                t.IsBackground = true;
                t.Start(_paras);
            }
        }

        /// <summary>
        /// Lets page script show a message box through the host.
        /// </summary>
        public void MessageFrame(string message)
        {
            MessageBoxEx.Show(message);
        }

        public void Search(string state, string pageindex, string countperpage, string sheetid, string description, string sdate, string edate)
        {
            // The array layout is the index contract used by DoSearch and GetParasData: [0] state,
            // [1] page index, [2] page size, [3] sheet id, [4] keyword, [5] start date, [6] end
            // date.
            _paras = new string[] { state, pageindex, countperpage, sheetid, description, sdate, edate };

            // The range is checked only when both dates are given, so a missing date never
            // fails this check.
            if (!string.IsNullOrEmpty(sdate) && !string.IsNullOrEmpty(edate) && Convert.ToDateTime(sdate) > Convert.ToDateTime(edate))
            {
                MessageBoxEx.Show("[开始时间]不能晚于[结束时间]");
                // A rejected range starts no thread and sends the same {END} marker that
                // DoSearch's finally sends.
                DoSearchCallback(new object[] { "SearchCallback", "{END}", null, null, null, null, null, null }); //结束
                return;
            }

            Thread t = new Thread(new ParameterizedThreadStart(DoSearch));
            t.IsBackground = true;
            t.Start(_paras);
        }

        /// <summary>
        /// Does nothing when no browser was given, not even the {END} call.
        /// </summary>
        private void DoSearch(object paras)
        {
            if (_wb != null)
            {
                try
                {
                    #region 查询

                    string[] tpara = paras as string[];

                    #region 日志
                    // A non-numeric page size throws into the catch below. Zero or negative
                    // becomes 20, so the later division and modulo by countPerpage never see zero.
                    if (int.Parse(tpara[2]) <= 0)
                    {
                        tpara[2] = "20";
                    }

                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("状态：" + tpara[0]);
                    sb.AppendLine("页数：" + tpara[1]);
                    sb.AppendLine("每页数据条数：" + tpara[2]);
                    sb.AppendLine("单号：" + tpara[3]);
                    sb.AppendLine("描述：" + tpara[4]);
                    sb.AppendLine("提交时间：" + tpara[5]);
                    sb.AppendLine("完成时间：" + tpara[6]);

                    ISDLogger.Write2Log("400服务进程输入条件", sb.ToString());
                    #endregion

                    Dictionary<string, string> dic = GetParasData(tpara);

                    Utility ut = new Utility(UrlConfig.getTokenServiceURL, UrlConfig.drasaNixServiceURL);

                    // A reply that is not XML makes LoadXml throw, and the catch below handles it.
                    string result = ut.SendRequest(10, dic);

                    ISDLogger.Write2Log("400服务进程查询测试", result);

                    XmlDocument myDoc = new XmlDocument();
                    myDoc.LoadXml(result);

                    // A root with no text counts as zero records: the {OVA} row reports page 1,
                    // one page and a count of 0, and no {DAT} rows or SetFilter call are sent.
                    if (myDoc.DocumentElement.InnerText == "")
                    {
                        //总记录数0。
                        DoSearchCallback(new object[] { "SearchCallback", "{OVA}", tpara[0], 1, tpara[2], 1, 0, null });
                    }
                    else
                    {
                        int pageIndex = int.Parse(tpara[1]);
                        int countPerpage = int.Parse(tpara[2]);

                        // Keeps only items whose sourcesystem is 'SD' and whose casenum is empty.
                        // The request carries no page index or size, so paging is done here over
                        // this filtered list.
                        XmlNodeList items = myDoc.DocumentElement.SelectNodes("item[sourcesystem='SD' and casenum='']");  //定单号没有生成前

                        //单个中的页，赋值，当前页码
                        int i = pageIndex * countPerpage - countPerpage;

                        for (; i < pageIndex * countPerpage; i++)
                        {
                            if (i >= items.Count)
                            {
                                break;
                            }

                            XmlNode item = items[i];

                            string sid = item.SelectSingleNode("num").InnerText;  //工单号
                            string dealdept = item.SelectSingleNode("dealdept").InnerText;
                            string description = item.SelectSingleNode("problemdescription").InnerText; //服务描述
                            string status = item.SelectSingleNode("status").InnerText; //单子状态
                            string date = item.SelectSingleNode("dispathtime").InnerText; //登记时间


                            // When dispatch time is empty, the date is taken from the first
                            // history entry whose description contains "新建Work_Order", formed as
                            // "date time". If none matches, it stays empty.
                            if (string.IsNullOrEmpty(date))
                            {
                                XmlNodeList hisitems = item.SelectNodes("history/item_history");

                                if (hisitems != null && hisitems.Count > 0)
                                {
                                    foreach (XmlNode hisitem in hisitems)
                                    {
                                        string des = hisitem.SelectSingleNode("description").InnerText;

                                        if (des.Contains("新建Work_Order"))
                                        {
                                            date = string.Format("{0} {1}", hisitem.SelectSingleNode("date").InnerText, hisitem.SelectSingleNode("time").InnerText);
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(date))
                            {
                                // Reformatted to yyyy-MM-dd HH:mm:ss. An unparseable value throws,
                                // which stops the remaining rows and the totals row but not {END}.
                                date = Convert.ToDateTime(date).ToString("yyyy-MM-dd HH:mm:ss");
                            }

                            string completiondate = item.SelectSingleNode("finishtime").InnerText; //完成时间
                            if (!string.IsNullOrEmpty(completiondate))
                            {
                                completiondate = Convert.ToDateTime(completiondate).ToString("yyyy-MM-dd HH:mm:ss");
                            }
                            DoSearchCallback(new object[] { "SearchCallback", "{DAT}", sid, dealdept, description, status, date, completiondate });
                        }

                        // Page count is the ceiling of items / page size: 45 items at 20 per page
                        // give 2 full pages plus 1, so 3.
                        int tpagecount = items.Count / countPerpage;
                        int apagecount = 0;
                        if (items.Count % countPerpage != 0)
                        {
                            apagecount = 1;
                        }
                        int paramCount = tpagecount + apagecount;
                        int recordCount = items.Count;

                        #endregion

                        // SetFilter gets the sheet id, keyword and both dates, with nulls turned
                        // into empty strings, before the totals row.
                        DoSearchCallback(new object[] { "SetFilter", ValidateNullString(tpara[3]), ValidateNullString(tpara[4]), ValidateNullString(tpara[5]), ValidateNullString(tpara[6]) });

                        // Totals row order: state, page index, page size, page count, record
                        // count.
                        DoSearchCallback(new object[] { "SearchCallback", "{OVA}", tpara[0], tpara[1], tpara[2], paramCount.ToString(), recordCount.ToString(), null });
                    }
                }
                catch (Exception ex)
                {
                    // Search failures are only logged; the page receives nothing but the {END}
                    // from finally.
                    ISDLogger.Write2Log("400热线查询", ex.Message);
                }
                finally
                {
                    DoSearchCallback(new object[] { "SearchCallback", "{END}", null, null, null, null, null, null }); //结束
                }
            }
        }

        private string ValidateNullString(string value)
        {
            return string.IsNullOrEmpty(value) ? "" : value;
        }


        /// <summary>
        /// The first array element names the script function and the rest become its arguments:
        /// {"SearchCallback", "{END}", null, ...} calls SearchCallback("{END}", null, ...). From a
        /// worker thread, the method re-enters itself through Invoke, which waits until the UI
        /// thread has run the script.
        /// </summary>
        private void DoSearchCallback(object para)
        {
            if (!_wb.InvokeRequired)
            {
                object[] tpara = para as object[];

                //除站一个参数的其他数组集合
                object[] pa = new object[tpara.Length - 1];
                Array.Copy(tpara, 1, pa, 0, tpara.Length - 1);

                _wb.Document.InvokeScript(tpara[0].ToString(), pa);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoSearchCallback), new object[] { para });
            }
        }

        /// <summary>
        /// Both server-code fields decode the same "servercode" entry. The password field decodes
        /// "dogid" and then RSA-encrypts it. Sheet id and keyword are trimmed, with null becoming
        /// empty, while both dates pass through unchanged.
        /// </summary>
        private Dictionary<string, string> GetParasData(string[] paras)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            dic.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            dic.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));
            dic.Add("externalSystemsCode", "916");
            dic.Add("externalSystemsName", "ISD");

            dic.Add("servicecode", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            dic.Add("workordernum", paras[3] != null ? paras[3].Trim() : string.Empty);  //SPQ中工单号
            dic.Add("status", GetIssueStatus(paras[0]));
            dic.Add("begintime", paras[5]);
            dic.Add("endtime", paras[6]);
            dic.Add("keyword", paras[4] != null ? paras[4].Trim() : string.Empty); //关键字

            return dic;
        }

        /// <summary>
        /// 设置传值api中的status是否完成作为参数
        /// false 未完成 、 true 已完成
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        private string GetIssueStatus(string state)
        {
            switch (state)
            {
                case "1":
                    return "false";
                case "2":
                    return "true";
                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// 加载详情数据
        /// </summary>
        /// <param name="sheetID"></param>
        public void Load(string sheetID)
        {
            // The work runs on a background thread, and results return through LoadCallback.
            Thread t = new Thread(new ParameterizedThreadStart(DoLoad));
            t.IsBackground = true;
            t.Start(sheetID);
        }

        private void DoLoad(object para)
        {
            if (_wb != null)
            {
                try
                {
                    string sid = para as string;

                    Dictionary<string, string> dic = GetParas_Load(sid);

                    Utility ut = new Utility(UrlConfig.getTokenServiceURL, UrlConfig.drasaNixServiceURL);

                    string result = ut.SendRequest(10, dic);

                    XmlDocument myDoc = new XmlDocument();
                    myDoc.LoadXml(result);

                    // Only the first item is read. A reply without an item shows the root's text
                    // in a message box instead.
                    XmlNode item = myDoc.DocumentElement.SelectSingleNode("item");

                    if (null != item)
                    {
                        string contact = myDoc.DocumentElement.SelectSingleNode("item/referstaffname").InnerText; //联系人
                        string engineer = myDoc.DocumentElement.SelectSingleNode("item/dealdept").InnerText;  //责任工程师

                        string requiretime = myDoc.DocumentElement.SelectSingleNode("item/intendonsitetime").InnerText;  //计划时间
                        if (!string.IsNullOrEmpty(requiretime))
                        {
                            requiretime = Convert.ToDateTime(requiretime).ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        string completime = myDoc.DocumentElement.SelectSingleNode("item/dealdept").InnerText;  //在线工程师
                        string completiontime = myDoc.DocumentElement.SelectSingleNode("item/finishtime").InnerText; //完成时间
                        if (!string.IsNullOrEmpty(completiontime))
                        {
                            completiontime = Convert.ToDateTime(completiontime).ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        string description = myDoc.DocumentElement.SelectSingleNode("item/problemdescription").InnerText; //描述
                        string dealsuggestion = myDoc.DocumentElement.SelectSingleNode("item/dealsuggestion").InnerText; //客户词句
                        string dealresult = myDoc.DocumentElement.SelectSingleNode("item/dealresult").InnerText; //处理结果
                        string servicesheetnum = myDoc.DocumentElement.SelectSingleNode("item/workordernum").InnerText; //服务单号
                        string assign_remark = myDoc.DocumentElement.SelectSingleNode("item/assign_remark").InnerText; //分派建议


                        // {DAT} row order: sid, contact, engineer, planned time, the second
                        // dealdept value, finish time, description, suggestion, result, service
                        // sheet number, assignment remark.
                        DoLoadCallback(new object[] { "{DAT}", sid, contact, engineer, requiretime, completime, completiontime, description, dealsuggestion, dealresult, servicesheetnum, assign_remark });

                        //history
                        XmlNodeList historyitems = myDoc.DocumentElement.SelectNodes("item/history/item_history");

                        if (historyitems != null && historyitems.Count > 0)
                        {
                            // phonecompletiontime holds the time of the first entry with status 1
                            // or 41. phonecompletiondate holds the time of the first 事件 entry or
                            // the first status 6/45 entry, never earlier than phonecompletiontime.
                            // lastStatus ends as the status of the last entry that was not
                            // skipped.
                            string phonecompletiontime = "";
                            string phonecompletiondate = "";
                            string lastStatus = "";

                            foreach (XmlNode hisitem in historyitems)
                            {
                                string hisdate = hisitem["date"].InnerText;
                                string histime = hisitem["time"].InnerText;
                                //首个状态为1或者41时需要获取这个时间
                                string last_status = hisitem["last_status"].InnerText;

                                string hisdescription = hisitem["description"].InnerText;   //事件描述

                                // Any entry that does not set the first 1/41 time is skipped if
                                // its trimmed description starts with 新建.
                                if (string.IsNullOrEmpty(phonecompletiontime) && (last_status == "1" || last_status == "41")) //首个
                                {
                                    phonecompletiontime = hisdate + " " + histime;
                                    if (!string.IsNullOrEmpty(phonecompletiontime.Trim()))
                                    {
                                        phonecompletiontime = Convert.ToDateTime(phonecompletiontime).ToString("yyyy-MM-dd HH:mm:ss");
                                    }
                                }
                                else //除开第一条添加历史操作 
                                {
                                    if (hisdescription.Trim().StartsWith("新建"))
                                    {
                                        continue;
                                    }
                                }

                                // Only the first entry starting with 事件 is shown, relabelled 服务呼叫
                                // with its status forced to 6; later ones are dropped. Its time is
                                // clamped to no earlier than the 1/41 time: a 1/41 time of 10:05
                                // and an entry at 10:00 give a row at 10:05.
                                if (hisdescription.Trim().StartsWith("事件"))  //先是事件，在是下面的6
                                {
                                    if (string.IsNullOrEmpty(phonecompletiondate))
                                    {
                                        phonecompletiondate = hisdate + " " + histime;
                                        if (!string.IsNullOrEmpty(phonecompletiondate.Trim()))
                                        {
                                            phonecompletiondate = Convert.ToDateTime(phonecompletiondate).ToString("yyyy-MM-dd HH:mm:ss");
                                        }
                                        hisdescription = "服务呼叫";

                                        last_status = "6";

                                        if (!string.IsNullOrEmpty(phonecompletiontime) && DateTime.Compare(Convert.ToDateTime(phonecompletiontime), Convert.ToDateTime(phonecompletiondate)) > 0)
                                        {
                                            phonecompletiondate = phonecompletiontime;
                                            hisdate = Convert.ToDateTime(phonecompletiondate).ToString("yyyy-MM-dd");
                                            histime = Convert.ToDateTime(phonecompletiondate).ToString("HH:mm:ss");
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }

                                // When no 事件 entry set phonecompletiondate first, the first status
                                // 6 or 45 entry sets it, with the same clamp. Once it is set, this
                                // block does nothing.
                                if (string.IsNullOrEmpty(phonecompletiondate) && (last_status == "6" || last_status == "45")) //6 不装换日期 第一处理为6
                                {
                                    phonecompletiondate = hisdate + " " + histime;
                                    if (!string.IsNullOrEmpty(phonecompletiondate.Trim()))
                                    {
                                        phonecompletiondate = Convert.ToDateTime(phonecompletiondate).ToString("yyyy-MM-dd HH:mm:ss");
                                    }

                                    if (!string.IsNullOrEmpty(phonecompletiontime) && DateTime.Compare(Convert.ToDateTime(phonecompletiontime), Convert.ToDateTime(phonecompletiondate)) > 0)
                                    {
                                        phonecompletiondate = phonecompletiontime;
                                        hisdate = Convert.ToDateTime(phonecompletiondate).ToString("yyyy-MM-dd");
                                        histime = Convert.ToDateTime(phonecompletiondate).ToString("HH:mm:ss");
                                    }
                                }

                                hisdescription = DealString(hisdescription);

                                lastStatus = last_status;

                                // The possibly clamped date and time are re-parsed so every {HIS}
                                // row uses yyyy-MM-dd and HH:mm:ss. An unparseable pair throws,
                                // which ends the loop and skips the {GRA} row.
                                string[] dates = Convert.ToDateTime(hisdate + " " + histime).ToString("yyyy-MM-dd HH:mm:ss").Split(' ');
                                hisdate = dates[0];
                                histime = dates[1];
                                DoLoadCallback(new object[] { "{HIS}", hisdate, histime, hisdescription, null, null, null, null, null, null, null, null });
                            }

                            // Sent only when history exists. It carries the 1/41 time, the call
                            // time, the finish time and the stage of the last kept entry.
                            DoLoadCallback(new object[] { "{GRA}", phonecompletiontime, phonecompletiondate, completiontime, GetCurrentStatus(lastStatus), null, null, null, null, null, null, null });
                        }

                    }
                    else
                    {
                        MessageBoxEx.Show("数据加载失败。" + myDoc.DocumentElement.InnerText);
                    }
                }
                catch (Exception ex)
                {
                    // Load errors are shown in a message box, whereas search errors are only
                    // logged.
                    MessageBoxEx.Show("数据加载失败。" + ex.Message);
                }
                finally
                {
                    DoLoadCallback(new object[] { "{END}", null, null, null, null, null, null, null, null, null, null, null }); //结束
                }
            }
        }

        /// <summary>
        /// Unlike DoSearchCallback, the whole array becomes the arguments to the fixed LoadCallback
        /// function, so the first element is the row tag.
        /// </summary>
        private void DoLoadCallback(object para)
        {
            if (!_wb.InvokeRequired)
            {
                object[] tpara = para as object[];
                _wb.Document.InvokeScript("LoadCallback", tpara);
            }
            else
            {
                _wb.Invoke(new Action<object>(DoLoadCallback), new object[] { para });
            }
        }

        /// <summary>
        /// Uses the same identity fields as GetParasData, with sid as workordernum (untrimmed) and
        /// every filter blank.
        /// </summary>
        private Dictionary<string, string> GetParas_Load(string sid)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            dic.Add("serviceIdentifier", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key));
            dic.Add("serviceIdentifierPassword", RSAHelper.RSAEncrypt(DESService.DESDeCode(_ht["dogid"].ToString(), DESService.DES_Key)));
            dic.Add("externalSystemsCode", "916");
            dic.Add("externalSystemsName", "ISD");

            dic.Add("servicecode", DESService.DESDeCode(_ht["servercode"].ToString(), DESService.DES_Key)); //默认
            dic.Add("workordernum", sid); //SPQ中工单号
            dic.Add("status", "");
            dic.Add("begintime", "");
            dic.Add("endtime", "");
            dic.Add("keyword", ""); //关键字

            return dic;
        }

        /// <summary>
        /// 1 or 41 give "0", 3 or 47 give "2", and anything else, including the empty lastStatus
        /// left when every entry was skipped, gives "1".
        /// </summary>
        private string GetCurrentStatus(string status)
        {
            switch (status)
            {
                case "1":
                case "41":
                    return "0";
                case "3":
                case "47":
                    return "2";
                default:
                    return "1";
            }
        }

        /// <summary>
        /// Adds &lt;br/&gt; before all five labels only when every one is present, replacing each
        /// occurrence. The first label is matched with an ASCII colon and rewritten with a
        /// full-width one.
        /// </summary>
        private string DealString(string s)
        {
            if (s.Contains("分派工作单:") && s.Contains("问题描述：") && s.Contains("解决方案：") && s.Contains("问题原因分析：") && s.Contains("分派建议："))
            {
                s = s.Replace("分派工作单:", "<br/>分派工作单：").Replace("问题描述：", "<br/>问题描述：").Replace("解决方案：", "<br/>解决方案：").Replace("问题原因分析：", "<br/>问题原因分析：").Replace("分派建议：", "<br/>分派建议：");
            }

            return s;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FormHLList";
        }
    }
}
