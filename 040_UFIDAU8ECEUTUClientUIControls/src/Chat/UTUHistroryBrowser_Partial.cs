/*
 * Shows chat history in an embedded browser page. The constructor loads a local HTML page from the
 * work directory and, once that page exists, intercepts every navigation so that clicks on links
 * run actions here instead of leaving the page. Setting the message list rebuilds the rows of the
 * page's "tableBody" table, inserts a date header whenever the day advances, and then calls page
 * scripts to highlight rows and scroll. In find mode each row carries a link whose host the
 * navigation handler turns into a call to findContextMsg subscribers with the message id. Images
 * wider than the control are shrunk, and their original sizes are kept so ReSetImageSize can
 * restore them and fit them again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Net;

using UFIDA.U8.ECE.UTU.Common;
using UFIDA.U8.ECE.UTU.Common.UIControls;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat
{
    public partial class UTUHistroryBrowser :UTUWebBrowserBase
    {
        private void Document_ContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
        }

        /// <summary>
        /// Holds the last list passed to Megs or AddMegsWithOutToEnd. It is only stored; the page
        /// is always rendered from the argument itself.
        /// </summary>
        private List<TextImageContact> megs;
        /// <summary>
        /// Multicast delegate behind findContextMsg. It stays null until a handler subscribes,
        /// which is why the navigation handler checks it.
        /// </summary>
        private Find_ContextMessage bb;
        /// <summary>
        /// When true, rows are rendered with lookup links and hover handlers that lead to the
        /// find-context navigation. It is read only while rendering, so it must be set before
        /// messages are assigned.
        /// </summary>
        public bool IsFind;
        /// <summary>
        /// Original width and height of each shrunk image, keyed by its src. Only the first size
        /// recorded for a src is kept, so shrinking the same image again does not overwrite its
        /// real size.
        /// </summary>
        private Dictionary<string, ImageSizeInfo> _sizeChangedImage;
        private mshtml.IHTMLDocument2 doc;
        private IContainer components;


        /// <summary>
        /// Subscribers receive the text after the leading slash of a find link's path, which is the
        /// MsgID written into each lookup link.
        /// </summary>
        public event Find_ContextMessage findContextMsg
        {
            add { bb = (Find_ContextMessage)Delegate.Combine(bb, value); }
            remove { bb = (Find_ContextMessage)Delegate.Remove(bb, value); }
        }

        private void HisToryControl_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url.AbsolutePath != "blank")
            {
                if (e.Url.Host == "utu_filetransfer_openfile"
                    ||e.Url.Host == "utu_filetransfer_opencatalog")
                {
                    string Path = e.Url.LocalPath.Substring(1).Replace('*', ':');
                    try
                    {
                        // A missing file or folder shows a message and cancels. Any exception from
                        // the existence checks or Process.Start is swallowed.
                        if (!File.Exists(Path)
                            &&!Directory.Exists(Path))
                        {
                            MessageBox.Show(TextResource.FailOpen, TextResource.Tips);
                            e.Cancel = true;
                            return;
                            
                        }
                        // Opens the file or folder with the shell's default handler.
                        Process.Start(Path);
                    }
                    catch
                    {
                    }
                }
                else if (e.Url.Host == "utu_history_findcontext")
                {
                    // Row links are written as "utu_History_FindContext", but System.Uri
                    // lowercases http hosts, so they match this lowercase comparison.
                    if (bb != null)
                    {
                        this.bb(e.Url.LocalPath.Substring(1));
                    }
                }
				else if (!string.IsNullOrEmpty(e.Url.Scheme) && e.Url.Scheme.Equals("http", StringComparison.OrdinalIgnoreCase))
				{
					// Any other http link opens in an external Internet Explorer process instead
					// of inside the history view.
					Process.Start("iexplore.exe", e.Url.AbsoluteUri);
				}
            }
			// Navigation is cancelled in every case, so the history page never navigates away. The
			// actions above run outside the control.
			e.Cancel = true;
        }

        /// <summary>
        /// If HistoryPage.htm is missing or in design mode, nothing is loaded and no navigation
        /// handler is attached.
        /// </summary>
        public UTUHistroryBrowser(IContainer container)
        {
           
            container.Add(this);
            InitializeComponent();
            if (!DesignMode)
            {
				string cssFilePath = Path.Combine(Utlis.GetCurrentWorkDirectory(), "HistoryPage.htm");
				if (File.Exists(cssFilePath))
				{
					this.Navigate(cssFilePath);
					this.Navigating += new WebBrowserNavigatingEventHandler(this.HisToryControl_Navigating);
				}
            }
            // Document may still be null right after Navigate is issued. In that case the
            // context-menu hook and Doc are not set here.
            if (this.Document != null)
            {
                this.Document.ContextMenuShowing += new HtmlElementEventHandler(Document_ContextMenuShowing);
                this.Doc = this.Document.DomDocument as mshtml.IHTMLDocument2;
            }
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(UTUHistroryBrowser_PreviewKeyDown);

            // The Disposed handler detaches the navigation, key and context-menu handlers that
            // were attached here.
            this.Disposed += new EventHandler(UTUHistroryBrowser_Disposed);
            this._sizeChangedImage = new Dictionary<string, ImageSizeInfo>();
        }

        void UTUHistroryBrowser_Disposed(object sender, EventArgs e)
        {
            if (this.IsDisposed)
                return; 
            if (this.Document != null)
            {
                this.Document.ContextMenuShowing -= new HtmlElementEventHandler(Document_ContextMenuShowing);
            }
            this.Navigating -= new WebBrowserNavigatingEventHandler(this.HisToryControl_Navigating);
            this.PreviewKeyDown -= new PreviewKeyDownEventHandler(UTUHistroryBrowser_PreviewKeyDown);
        }

        /// <summary>
        /// F5 is marked as an input key so the control receives it as ordinary input. Ctrl+C is run
        /// as the document's copy command because InitializeComponent turns off the browser's
        /// built-in shortcuts.
        /// </summary>
        void UTUHistroryBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                e.IsInputKey = true;
            }
            if (e.KeyCode == Keys.C && e.Control)
            {
                this.Document.ExecCommand("copy", false, null);
            }
        }

        /// <summary>
        /// 如果设置，则显示历史消息，否则添加到历史记录底部
        /// </summary>
        public List<TextImageContact> Megs 
        {
            get { return megs; }
            // Assigning renders the list and scrolls to the last row.
            set 
            {
                megs = value;
                this.Add_Messages(value);
            }
        }

        /// <summary>
        /// Renders like Megs but scrolls to the top of the page instead of the bottom.
        /// </summary>
        public void AddMegsWithOutToEnd(List<TextImageContact> contacts)
        {
            this.megs = contacts;
            this.Add_Messages(contacts, false);
        }

        /// <summary>
        ///添加历史聊天记录 
        /// </summary>
        private void Add_Messages(List<TextImageContact> contacts)
        {
            this.Add_Messages(contacts, true);
        }
        /// <summary>
        /// A null or empty list changes nothing, so the rows already shown stay in place. If the
        /// page has no "tableBody" element yet, the messages are dropped and only a log line is
        /// written when Body is null.
        /// </summary>
        private void Add_Messages(List<TextImageContact> contacts, bool isToEnd)
        {
            //判断当前body是否已经create成功
            if (contacts != null && contacts.Count > 0)
            {
                if (this.Document.Body == null)
                {
                    bool isOnline = UTUContext.Current.ClientEngine.UserManager.GetOnlineState(UTUContext.Current.UserID);
                }
                HtmlElement htmlContentElement = this.Document.GetElementById("tableBody");
                if (htmlContentElement == null)
                {
                    if (this.Document.Body == null)
                    {
                        Utlis.WriteLog("Body为空", LogLevelEnum.Info);
                    }
                    return;
                }
                // Clearing the table's text removes the previous rows, so each call replaces the
                // history rather than appending to it.
                if (htmlContentElement != null && htmlContentElement.InnerHtml != null)
                    htmlContentElement.InnerText = null;
                
                // The body style is filled in only while it is still empty, so later calls keep
                // the style applied the first time.
                if (this.Document.Body.Style == null)
                {
                    this.Document.Body.Style = Utlis.getBarStyle();
                    this.Document.Body.Style += "border:0px;" + UTUWebBrowserBase.HistoryWebBrowserMargin + "overflow-y:auto;overflow-x:hidden;word-break:break-all;font-family:宋体;font-size:x-small;background:'F0F7FA;";
                }
                // Starting at MinValue makes the first message emit a date header. After that, a
                // header appears only when a message's day is later than the last header's day, so
                // the list is expected in time order.
                DateTime date = DateTime.MinValue;
                HtmlElement trElement;
                HtmlElement tdElement;
                foreach (TextImageContact contact in contacts)
                {
                    string htmlContent = "";
                    if (contact.TimeSended.Date > date.Date)
                    {
                        //日志内容表格行元素
                        trElement = this.Document.CreateElement("tr");
                        tdElement = this.Document.CreateElement("td");
                        date = contact.TimeSended;
                        string dateString = TextResource.Date;
                        tdElement.InnerHtml = string.Format("<div style='{0}font-weight:bold;font-size:x-small;'><FONT face=宋体 color='3568BB' size=2>{1}{2}</FONT></div><HR style='color:99CCCC' size=0.5>",UTUWebBrowserBase.TitleMargin,dateString ,date.ToShortDateString());
                       
                        trElement.AppendChild(tdElement);
                        htmlContentElement.AppendChild(trElement);
                    }
                    // System messages get a plain "system" title line. All other messages get a
                    // sender line coloured by whether the current user sent them.
                    if (contact.MsgType == (int)UFIDA.U8.ECE.UTU.Common.Contracts.ChatManager.ChatMessageTypeEnum.SystemMessage)
                    {
                        if (!this.IsFind)
                        {
                            string systemText = TextResource.System;

                            htmlContent +=string.Format(
                                "<div style='line-height:20px;{0}'><FONT face=宋体 color=Blue size=2>{1} {2}</FONT></div>",UTUWebBrowserBase.TitleMargin,systemText,contact.TimeSended.ToLongTimeString());
                        }
                        else
                        {
                            string showtext = TextResource.LookupMessages;
                            string systemText = TextResource.System;
                            htmlContent +=
                                string.Format("<div style='line-height:20px;{0}' onmousemove='showlink(this)' onmouseout='Hidelink(this)'><a name='link' href='http://utu_History_FindContext/" + contact.MsgID + "'  class='link'><FONT face=宋体 color=Blue size=2>{1}</FONT></a><FONT face=宋体 color=Blue size=2>{2} {3}</FONT></div>",
                                              UTUWebBrowserBase.TitleMargin,showtext,systemText,contact.TimeSended.ToLongTimeString());
                        }
                        // The message text is inserted as markup, not encoded, so any HTML in it
                        // renders. The user names below do go through HtmlEncode.
                        htmlContent += @"<div name='system'>" + contact.Text + @"</div>";
                    }
                    else
                    {
                        string m_Color;

                        if (contact.FromUserID == UTUContext.Current.ClientEngine.CurrentUserID)
                        {
                            m_Color = "color=#045a8c";
                        }
                        else
                        {
                            m_Color = "color=#048c11";

                        }
                        if (!this.IsFind)
                        {
                            // The sender line shows the name followed by Item1 from GetUserIDInfo
                            // in brackets, then the send time.
                            htmlContent += "<div style='line-height:20px;" + UTUWebBrowserBase.TitleMargin  + "'><b><FONT face=宋体 "+m_Color+" size=2>" + WebUtility.HtmlEncode(contact.FromUserName) + "（"
                            + WebUtility.HtmlEncode(Utlis.GetUserIDInfo(contact.FromUserID).Item1) +")"
                            + "   </FONT></b><FONT face=宋体 color=#888888 size=2>" + contact.TimeSended.ToLongTimeString()
                            + "</FONT></div>";
                        }
                        else
                        {
                            string showtext = TextResource.LookupMessages;

                            htmlContent += string.Format(
                                "<div style='line-height:20px;{0}' onmousemove='showlink(this)' onmouseout='Hidelink(this)'><a name='link' href='http://utu_History_FindContext/" + contact.MsgID + "'  class='link'><FONT face=宋体 color=Blue size=2>{1}</FONT></a><b><FONT face=宋体 {2} size=2>{3}（{4})   </FONT></b><FONT face=宋体 color=#888888 size=2>{5}</FONT></div>",
                                UTUWebBrowserBase.TitleMargin, showtext,m_Color, WebUtility.HtmlEncode(contact.FromUserName),
                            WebUtility.HtmlEncode(Utlis.GetUserIDInfo(contact.FromUserID).Item1), contact.TimeSended.ToLongTimeString());
                        }
                        htmlContent += @"<div name='contactText' style='" + UTUWebBrowserBase.TextMargin+ @"font-size:x-small'>" + contact.Text + @"</div>";
                        
                    }
                    trElement = this.Document.CreateElement("tr");
                    tdElement = this.Document.CreateElement("td");
                    // The cell id is the message id, the same value that the row's lookup link
                    // carries.
                    tdElement.Id = contact.MsgID.ToString();
                    tdElement.InnerHtml = htmlContent;
                    if (this.IsFind)
                    {
                        tdElement.SetAttribute("onmousemove", "showlink(this)");
                        tdElement.SetAttribute("onmouseout", "Hidelink(this)");
                    }
                    trElement.AppendChild(tdElement);
                    htmlContentElement.AppendChild(trElement);
                }
                // highlightRows, goLast and goTop are scripts in the loaded page. They run only
                // after all rows have been appended.
                this.Document.InvokeScript("highlightRows");
                this.SetImageSize();
                if (isToEnd)
                    this.Document.InvokeScript("goLast");
                else
                    this.Document.InvokeScript("goTop");
            }
        }
        /// <summary>
        /// Puts each recorded image back to its original size, then runs SetImageSize against the
        /// current width, so shrunk images can grow again when the control widens. It does nothing
        /// until at least one image has been shrunk.
        /// </summary>
        public void ReSetImageSize()
        {
            if (this.Document == null || this._sizeChangedImage.Keys.Count == 0)
            {
                return;
            }
            HtmlElementCollection imgCollection = this.Document.GetElementsByTagName("IMG");
            string src;
            foreach (HtmlElement imgElement in imgCollection)
            {
                src = imgElement.GetAttribute("src");
                if (this._sizeChangedImage.ContainsKey(src))
                {
                    imgElement.SetAttribute("width", this._sizeChangedImage[src].Width.ToString());
                    imgElement.SetAttribute("height", this._sizeChangedImage[src].Height.ToString());
                }
            }
            this.SetImageSize();
        }
        private void SetImageSize()
        {
            if (this.Document == null)
            {
                return ;
            }
            HtmlElementCollection imgCollection = this.Document.GetElementsByTagName("IMG");

            // Leaves 60 pixels of the control width as margin for the content area.
            int controlWidth = this.Width - 60;
            int imgWidth;
            int imgHeight;
            string imgSrc;
            float scaleFlag;

            float scaleHeight;
            foreach (HtmlElement imgElement in imgCollection)
            {
                // Every image gets the double-click-save tooltip, including images that are not
                // resized.
                imgElement.SetAttribute("alt", UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource.TextResource.DoubleClickSave);

                // A failed parse leaves 0, so images without numeric width and height attributes
                // are skipped.
                int.TryParse(imgElement.GetAttribute("width"), out imgWidth);
                int.TryParse(imgElement.GetAttribute("height"), out imgHeight);
                if (imgWidth<=0||imgHeight<=0)
                {
                    continue;
                }

                if (imgWidth <= controlWidth)
                {
                    continue;
                }
                imgSrc = imgElement.GetAttribute("src");
                if (!this._sizeChangedImage.ContainsKey(imgSrc))
                {
                    this._sizeChangedImage.Add(imgSrc, new ImageSizeInfo() { Width = imgWidth, Height = imgHeight });
                }
                // The height is scaled by the same ratio as the width. For example, an 800x600
                // image in a 400-pixel control gets controlWidth 340 and a ratio of about 2.353,
                // so it becomes 340 by 255. The float result is truncated.
                scaleFlag = imgWidth / float.Parse(controlWidth.ToString());
                imgWidth = controlWidth;
                scaleHeight = imgHeight / scaleFlag;
                imgHeight = (int)scaleHeight;
                
                imgElement.SetAttribute("width", imgWidth.ToString());
                imgElement.SetAttribute("height", imgHeight.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Built-in browser shortcuts are turned off here, which is why Ctrl+C is handled by hand.
        /// components stays null, so Dispose skips it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.WebBrowserShortcutsEnabled = false;
            this.ResumeLayout(false);
        }
    }
}
