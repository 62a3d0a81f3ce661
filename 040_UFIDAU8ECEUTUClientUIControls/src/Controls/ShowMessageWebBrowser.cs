/*
 * Shows a list of chat messages as rows of an HTML table inside an embedded browser page loaded
 * from the working directory. Setting MessageInfos stores the list and renders it at once. When
 * the page finishes loading, the stored list is rendered again, so messages set before the load
 * still appear. Rendering clears the table body and adds a bold date row whenever a message falls
 * on a later day than the last date row. It then adds one row per message and calls page scripts
 * to highlight rows and scroll to the end. Search highlighting and selected IDs go through page
 * scripts, and Ctrl+C runs the document's copy command.
 */
using mshtml;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat;
using System.IO;
using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using System.Linq;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls
{
    public class ShowMessageWebBrowser : UTUWebBrowserBase
    {
        /// <summary>
        /// Last list given to MessageInfos, kept so the DocumentCompleted handler can render it
        /// again after the page loads; while it is null, rendering only logs an error.
        /// </summary>
        private List<MessageInfo> _messageInfos;
        public ShowMessageWebBrowser()
        {
            this.WebBrowserShortcutsEnabled = false;
            if (!DesignMode)
            {
                // The page must contain an element with id tableBody; if the file is absent,
                // nothing is navigated and later rendering logs an error and stops.
                string initPath = System.IO.Path.Combine(Utlis.GetCurrentWorkDirectory(), "HistoryPage.htm");
                if (File.Exists(initPath))
                {
                    this.Navigate(initPath);
                }
            }
            // Navigation is asynchronous, so Document can still be null here, and in that case the
            // context-menu handler is never attached.
            if (this.Document != null)
            {
                this.Doc = this.Document.DomDocument as IHTMLDocument2;
                this.Document.ContextMenuShowing += new HtmlElementEventHandler(Document_ContextMenuShowing);
            }
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(ShowMessageWebBrowser_PreviewKeyDown);
            this.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(ShowMessageWebBrowser_DocumentCompleted);
            this.Disposed += new EventHandler(ShowMessageWebBrowser_Disposed);
        }

        void ShowMessageWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            this.AddMsgToWebBrowser(_messageInfos);
        }
        void Document_ContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
            
        }

        void ShowMessageWebBrowser_Disposed(object sender, EventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.Document != null)
            {
                this.Document.ContextMenuShowing -= new HtmlElementEventHandler(Document_ContextMenuShowing);
            }
            this.PreviewKeyDown -= new PreviewKeyDownEventHandler(ShowMessageWebBrowser_PreviewKeyDown);
        }

        /// <summary>
        /// Write-only: rendering runs now if the page is ready, and runs again from the stored list
        /// when DocumentCompleted fires.
        /// </summary>
        public List<MessageInfo> MessageInfos
        {
            set
            {
                this._messageInfos = value;
                this.AddMsgToWebBrowser(value);
            }
        }
        private bool isSearch=false;

        public bool IsSearch
        {
            get { return isSearch; }
            set { isSearch = value; }
        }
        public string SearchText
        {
            set 
            {
                // Empty text or a missing document leaves the page unchanged; the highlighting
                // itself is done by the page's SearchHighlight script.
                if (!string.IsNullOrEmpty(value) && Document != null)
                {
                    Document.InvokeScript("SearchHighlight", new object[] { value });
                    
                }
                
            }
        }
        public List<string> SelectedMessageIds
        {
            get
            {
                if (Document != null)
                {
                    object oids = Document.InvokeScript("getSelectIDs");
                    if (oids != null)
                    {
                        string idString = oids.ToString();
                        if (!string.IsNullOrEmpty(idString))
                        {
                            // The last character is dropped as a trailing separator, e.g. "3,7,"
                            // becomes "3,7" and splits into ["3","7"].
                            idString = idString.Substring(0, idString.Length - 1);
                            List<string> list = idString.Split(',').ToList<string>();
                            return list;
                        }
                    }
                }
                // Returns null, not an empty list, when there is no document or the script returns
                // null or an empty string.
                return null;
            }
        }
        void ShowMessageWebBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // Marking F5 as an input key makes the control receive it as an ordinary key
                // press.
                e.IsInputKey = true;
            }
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (this.Document != null)
                {
                    this.Document.ExecCommand("copy", false, null);
                }
            }
        }

        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="messageInfos"></param>
        private void AddMsgToWebBrowser(List<MessageInfo> messageInfos)
        {
            if (messageInfos == null)
            {
                Utlis.WriteLog("消息为空！", LogLevelEnum.Error);
                return;
            }
            if (this.Document == null)
            {
                Utlis.WriteLog("Document为空！", LogLevelEnum.Error);
                return;
            }
            HtmlElement tableBody = this.Document.GetElementById("tableBody");
            if (this.Document.Body == null || tableBody == null)
            {
                Utlis.WriteLog("Body为空！", LogLevelEnum.Error);
                return;
            }
            // Emptying the table first means repeated calls replace the shown rows instead of
            // appending to them.
            if (tableBody.InnerHtml != null)
            {
                tableBody.InnerText = null;
            }
            // Style is only applied while the body has none, so it is set once per loaded page.
            if (null == this.Document.Body.Style)
            {
                this.Document.Body.Style = Utlis.getBarStyle(); ;
                this.Document.Body.Style += "border:0px;" + HistoryWebBrowserMargin + $"overflow-y:auto;overflow-x:hidden;word-break:break-all;font-family:宋体;font-size:x-small;background:'F0F7FA;";
            }
            // Starting at MinValue guarantees that the first message always gets a date row.
            DateTime messageDateTime = DateTime.MinValue;
            foreach (var message in messageInfos)
            {
                        string content = "";
                        // With messages on day D at 09:00, day D at 15:00 and day D+1, date rows
                        // appear before the first and third messages; a message dated earlier than
                        // the last date row gets no row.
                        if (message.Time.Date > messageDateTime.Date)
                        {
                            HtmlElement tr = this.Document.CreateElement("tr");
                            HtmlElement td = this.Document.CreateElement("td");
                            if (tr == null || td == null)
                            {
                                continue;
                            }
                            messageDateTime = message.Time;
                            string strDate = TextResource.Date;
                            td.InnerHtml = $"<div style='{TitleMargin}font-weight:bold;font-size:x-small;'><FONT face=宋体 color='3568BB' size=2>{strDate}{messageDateTime.ToShortDateString()}</FONT></div><HR style='color:99CCCC' size=0.5>";

                            tr.AppendChild(td);
                            tableBody.AppendChild(tr);
                        }
                        // Title and content are escaped before insertion; CRLF pairs become <br/>
                        // only after escaping, so the line breaks survive as markup.
                        content += $"<div style='line-height:20px;{TitleMargin}'><b><FONT face=宋体 color=#045a8c size=2>{Utlis.TransHtmlSpecialChat(message.Title)}</FONT></b>&nbsp;&nbsp;<FONT face=宋体 color=#888888 size=2>{message.Time.ToLongTimeString()}</FONT></div>";
                        content += $"<div name='contactText' style='{TextMargin}font-size:x-small'>{Utlis.TransHtmlSpecialChat(message.Content).Replace("\r\n", "<br/>")}</div>";

                HtmlElement tr1 = this.Document.CreateElement("tr");
                HtmlElement td1 = this.Document.CreateElement("td");
                if (tr1 == null || td1 == null)
                {
                    continue;
                }
                // The cell id carries the message ID, tying each rendered row to its message.
                td1.Id = message.ID;
                td1.InnerHtml = content;
                tr1.AppendChild(td1);
                tableBody.AppendChild(tr1);
            }

            {
                //构造html格式
                string htmlValue = "<!DOCTYPE HTML PUBLIC '-//W3C//DTD HTML 4.0 Transitional//EN'><html><body>";

                htmlValue += this.Document.Body.InnerHtml;
                htmlValue += "</body></html>";
                // Both scripts run only after every row is appended, so highlighting and scrolling
                // to the last row act on the complete list.
                Document.InvokeScript("highlightRows");
                Document.InvokeScript("goLast");
            }
        }
    }
}
