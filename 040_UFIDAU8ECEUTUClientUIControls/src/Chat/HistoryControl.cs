/*
 * Shows one chat's message history in a browser control, with paging, text search, a jump-to-date
 * picker and deletion of selected or all messages. Every query goes through one lazily created
 * ChatMsgOperation, which keeps the query state: its contract's search text and start and end
 * times, and its own page counters. Each load passes its list through setFromUserName before it is
 * handed to the browser. That method rewrites sender IDs and names, moves the date picker and
 * copies the page counters back into the fields and labels. The search condition and its
 * parameters stay in fields, so paging keeps filtering while a search is active, and the back,
 * find-toggle and context actions clear them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;
using UFIDA.U8.ECE.UTU.Client.UI.UTUData;
using UFIDA.U8.ECE.UTU.Common.Contracts;
using UFIDA.U8.ECE.UTU.Common.Contracts.UserManager;
using UFIDA.U8.ECE.UTU.Client.UI.Base;
using UFIDA.U8.ECE.UTU.Common;
using ESBasic.Helpers;
using System.Drawing;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat
{
    public partial class HistoryControl : UserControl
    {
        public HistoryControl()
        {
            // IsFromSever is set before anything else because GetChatOpData copies it only when it
            // first creates the operation object.
            IsFromSever = false;
            InitializeComponent();
            this.lblDateTime.Text = DateTime.Now.ToString("yyyy-MM-dd");
            this.histroyBrowser.findContextMsg += new Find_ContextMessage(histroyBrowser_findContextMsg);
            top_Panel.Visible = false;
            // The combo box gets its items inside InitializeComponent, so index 0 can only be
            // selected after that call; FindMsg reads this index as the search range.
            this.DateRange.SelectedIndex = 0;

            this.panlFindTool.Visible = false;

            // The control starts with the search bar and result panel hidden; the handlers below
            // apply themes at load, tear down controls on dispose and rescale browser images on
            // resize.
            this.Load += new EventHandler(HistoryControl_Load);
            this.Disposed += new EventHandler(HistoryControl_Disposed);
            this.SizeChanged += new EventHandler(HistoryControl_SizeChanged);
        }

        private void HistoryControl_SizeChanged(object sender, EventArgs e)
        {
            histroyBrowser.ReSetImageSize();
        }

        #region 创建删除按钮

        /// <summary>
        /// Adds the two delete entries to the browser's own context menu and hooks the document's
        /// menu event that decides which entries show. If the browser has no document yet, the
        /// handler is not attached and the delete entries keep their default visibility.
        /// </summary>
        public void CreateDelMenuItem()
        {
            System.Windows.Forms.ToolStripMenuItem contextMenuItemDelSelectItem = new System.Windows.Forms.ToolStripMenuItem();
            contextMenuItemDelSelectItem.Name = "contextMenuItemDelSelectItem";
            contextMenuItemDelSelectItem.Size = new System.Drawing.Size(152, 22);
            contextMenuItemDelSelectItem.Text= "删除选中记录";
            contextMenuItemDelSelectItem.Click += new System.EventHandler(contextMenuItemDelSelectItem_Click);
            System.Windows.Forms.ToolStripMenuItem contextMenuItemDelAllItem = new System.Windows.Forms.ToolStripMenuItem();
            contextMenuItemDelAllItem.Name = "contextMenuItemDelAllItem";
            contextMenuItemDelAllItem.Size = new System.Drawing.Size(152, 22);
            contextMenuItemDelAllItem.Text="删除所有记录";
            contextMenuItemDelAllItem.Click += new System.EventHandler(contextMenuItemDelAllItem_Click);
            // The names given above must match the keys Document_ContextMenuShowing uses to look
            // the items up; a missing key there returns null and the Visible assignment would
            // throw.
            this.histroyBrowser.CusContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                contextMenuItemDelSelectItem,
                contextMenuItemDelAllItem});

            if (this.histroyBrowser.Document != null)
            {
                this.histroyBrowser.Document.ContextMenuShowing += new HtmlElementEventHandler(Document_ContextMenuShowing);
            }
        }

        private void Document_ContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
            #region MyRegion
            // With a selection, an enabled copy item means copy is offered and both delete items
            // are hidden; otherwise copy is hidden and both deletes show. Without a selection both
            // deletes are hidden and copy is left as it was. Cut and paste are hidden in every
            // case.
            List<string> ids=GetSelectIDs();
            if (ids != null && ids.Count > 0)
            {
                if (histroyBrowser.CusContextMenu.Items["ContextMenuItemCopy"].Enabled)
                {
                    histroyBrowser.CusContextMenu.Items["ContextMenuItemCopy"].Visible = true;
                    histroyBrowser.CusContextMenu.Items["contextMenuItemDelSelectItem"].Visible = false;
                    histroyBrowser.CusContextMenu.Items["contextMenuItemDelAllItem"].Visible = false;
                }
                else {
                    histroyBrowser.CusContextMenu.Items["ContextMenuItemCopy"].Visible = false;
                    histroyBrowser.CusContextMenu.Items["contextMenuItemDelSelectItem"].Visible = true;
                    histroyBrowser.CusContextMenu.Items["contextMenuItemDelAllItem"].Visible = true;
                }
            }
            else
            {
                histroyBrowser.CusContextMenu.Items["contextMenuItemDelSelectItem"].Visible = false;
                histroyBrowser.CusContextMenu.Items["contextMenuItemDelAllItem"].Visible = false;
            }
            histroyBrowser.CusContextMenu.Items["contextMenuItemCut"].Visible = false;
            histroyBrowser.CusContextMenu.Items["ContextMenuItemPaste"].Visible = false;
            #endregion
        }

        private void contextMenuItemDelAllItem_Click(object sender, EventArgs e)
        {
            DelMessage();
        }

        private void contextMenuItemDelSelectItem_Click(object sender, EventArgs e)
        {
            DelSelectedMegs();
        }

        #endregion

        /// <summary>
        /// Unhooks the browser and text box handlers, disposes the browser, the two text boxes and
        /// two of the tool strips, and sets each field to null. The null checks let this run safely
        /// if a field is already cleared.
        /// </summary>
        private void HistoryControl_Disposed(object sender, EventArgs e)
        {
            if (this.histroyBrowser != null)
            {
                histroyBrowser.findContextMsg -= new Find_ContextMessage(histroyBrowser_findContextMsg);
                this.histroyBrowser.Dispose();
                this.histroyBrowser = null;
            }
            if (this.txtMsgCount != null)
            {
                txtMsgCount.KeyUp -= new KeyEventHandler(txtMsgCount_KeyUp);
                this.txtMsgCount.Dispose();
                this.txtMsgCount = null;
            }
            if (this.txtSearch != null)
            {
                txtSearch.KeyDown -= new KeyEventHandler(txtSearch_KeyDown);
                this.txtSearch.Dispose();
                this.txtSearch = null;
            }

            if (this.toolStrip1 != null)
            {
                toolStrip1.Items.Clear();
                this.toolStrip1.Dispose();
                this.toolStrip1 = null;
            }
            if (this.toolStrip2 != null)
            {
                toolStrip2.Items.Clear();
                this.toolStrip2.Dispose();
                this.toolStrip2 = null;
            }
        }

        private void HistoryControl_Load(object sender, EventArgs e)
        {
            // Theme images are only loaded when the control runs outside the designer.
            if (this.DesignMode == false)
            {
                SetThemes();
            }
        }

        public void SetThemes()
        {
            //超链接
            btnFind.Image = Theme.SetBackImage("zoom.png");
            btnSure.Image = Theme.SetBackImage("zoom.png");
            //搜索
            top_Panel.BackgroundImage = Theme.SetBackImage("BgDialog.png");
            //导航
            Bottom_panel.BackgroundImage = Theme.SetBackImage("BgDialogBtm.png");
            btn_First.Image = Theme.SetBackImage("img_first.png");
            btnPre.Image = Theme.SetBackImage("img_Pre.png");
            btnNext.Image = Theme.SetBackImage("img_Next.png");
            btnLast.Image = Theme.SetBackImage("img_last.png");
            btn_back.Image = Theme.SetBackImage("img_Back.png");
            this.btnDatetime.Image = Theme.SetBackImage("Calendar.png");

            this.btmMsgManager.Image = Theme.SetBackImage("BtnMore.png");
        }

        /// <summary>
        /// Total number of pages, copied from the operation object by setPageCount.
        /// </summary>
        private int pageCount;//总页数

        private int MsgCount;
        private int firstMsgID = 0;
        private int lastMsgID = 0;
        /// <summary>
        /// Page number the user is on; setPageCount overwrites it from the operation's own counter
        /// after each load.
        /// </summary>
        private int CurrentPageID = 0;//当前页的ID

        /// <summary>
        /// 聊天窗口ID
        /// </summary>
        public string ChatID { get; set; }

        /// <summary>
        /// A public field the code here never reads.
        /// </summary>
        public string CurrentID = string.Empty;

        public string ToUserName{get;set;}

        /// <summary>
        /// 设置或获取是否从服务器端查询
        /// </summary>
        public bool IsFromSever { get; set; }

        /// <summary>
        /// 数据库的路径
        /// </summary>
        public string DBPath = string.Empty;

        /// <summary>
        /// ShowCount and the firstMsgID, lastMsgID and MsgCount fields above are not read by the
        /// code here.
        /// </summary>
        private int ShowCount = 50;

        /// <summary>
        /// Text put back into the page box when a key other than a digit, backspace or Enter is
        /// released.
        /// </summary>
        private string oldMsgCount = string.Empty;

        private DateTime _startTime;
        /// <summary>
        /// 起始时间
        /// </summary>
        public DateTime StartTime
        {
            get { return _startTime; }
            set
            {
                _startTime = value;
                // Setting the time also creates the operation object if needed, so IsFromSever and
                // ChatID should be set before this property.
                GetChatOpData().MsgExecCommandContract.StartTime = value;
            }
        }

        private DateTime _endTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                GetChatOpData().MsgExecCommandContract.EndTime = value;
            }
        }

        /// <summary>
        /// Read by setFromUserName to map sender IDs; null skips both mapping branches.
        /// </summary>
        private List<string> _toUserID;
        /// <summary>
        /// 当ToUserID=userid时，查询所有与userid相关的聊天记录，
        /// </summary>
        public List<string> ToUserID
        {
            get { return _toUserID; }
            set
            {
                _toUserID = value;
            }
        }

        /// <summary>
        /// Raw SQL fragment. Initialization passes it to InitializHistoryRec and FindMsg appends it
        /// after " and ". While it is set, the combo box date range is not used.
        /// </summary>
        private string _dateCondition;
        /// <summary>
        /// 日期查询的SQL条件
        /// </summary>
        public string DateCondition
        {
            get { return _dateCondition; }
            set { _dateCondition = value; }
        }

        /// <summary>
        /// One-shot flag: when false, the next setFromUserName call puts the date picker on the
        /// first message's time instead of the latest, then sets the flag back to true.
        /// </summary>
        private bool IsChangeDate = true;

        /// <summary>
        /// 鼠标返回按钮，加载所有历史记录
        /// </summary>
        public void Initialization()
        {
            // Leaves search mode. If no date condition is set, the contract is widened to the full
            // time range with no search text before the reload. A set date condition leaves the
            // contract as it is.
            top_Panel.Visible = false;
            this.histroyBrowser.IsFind = false;
            if(string.IsNullOrEmpty(this._dateCondition))
            {
                GetChatOpData().MsgExecCommandContract.StartTime = DateTime.MinValue;
                GetChatOpData().MsgExecCommandContract.EndTime = DateTime.MaxValue;
                GetChatOpData().MsgExecCommandContract.SearchText = string.Empty;
            }
            this.histroyBrowser.Megs = setFromUserName(GetChatOpData().InitializHistoryRec(_dateCondition));
        }

        /// <summary>
        /// 获得聊天记录的数据操作类
        /// </summary>
        /// <returns></returns>
        private ChatMsgOperation GetChatOpData()
        {
            // Created once and reused, so IsFromServer keeps the value it had at first creation.
            // ChatID is copied on every call, so later changes to it still apply.
            if (_chatOpData == null)
            {
                this._chatOpData = new ChatMsgOperation();
                _chatOpData.IsFromServer = this.IsFromSever;
                _chatOpData.ChatID = this.ChatID;
            }
            _chatOpData.ChatID = this.ChatID;
            return _chatOpData;
        }

        /// <summary>
        /// 清除当前聊天记录
        /// </summary>
        public void ClearMsg()
        {
            // Clears only the visible rows and the page box; pageCount, CurrentPageID and the
            // operation's state are left unchanged.
            top_Panel.Visible = false;
            this.txtMsgCount.Text = "0";
            if (this.histroyBrowser.Document != null)
            {
                HtmlElement el = this.histroyBrowser.Document.GetElementById("tableBody");
                if (el != null && el.InnerHtml != null)
                {
                    el.InnerText = null;
                }
            }
        }

        //设置当前页数以及总的更页数
        private void setPageCount()
        {
            // chatMsgOp is filled from GetChatOpData, so it refers to the same instance as
            // _chatOpData.
            if (chatMsgOp == null)
            {
                chatMsgOp = GetChatOpData();
            }
            CurrentPageID = chatMsgOp.CurrentPageCount;
            pageCount = chatMsgOp.PageCount;
            this.txtMsgCount.Text = CurrentPageID.ToString();
            this.lblPageCount.Text = pageCount.ToString();
        }

        /// <summary>
        /// 关闭搜索功能
        /// </summary>
        public void HideBtnFind()
        {
            // The date picker is moved to a fixed point near the left edge of its panel.
            btnFind.Visible = false;
            dateTimePicker1.Location = new System.Drawing.Point(-1, 7);
        }

        #region 搜索功能

        /// <summary>
        /// 搜索上下文
        /// </summary>
        /// <param name="MsgID"></param>
        void histroyBrowser_findContextMsg(string MsgID)
        {
            // The contract is reset before FindContext so the context query is not narrowed by an
            // earlier search or date range.
            GetChatOpData().MsgExecCommandContract.SearchText = string.Empty;
            GetChatOpData().MsgExecCommandContract.StartTime = DateTime.MinValue;
            GetChatOpData().MsgExecCommandContract.EndTime = DateTime.MaxValue;

            this.top_Panel.Visible = false;
            histroyBrowser.IsFind = false;
            // After loading the messages around MsgID, the search bar is closed and its condition
            // dropped, so later paging runs over the whole history again.
            histroyBrowser.Megs = setFromUserName(GetChatOpData().FindContext(MsgID));
            this.panlFindTool.Visible = false;
            this.btnFind.Checked = false;
            this.txtSearch.Text = null;
            this._findCondition = null;
            dateTimePicker1.Enabled = true;
            // The page script receives the message ID and half the browser height; the height is
            // presumably meant to keep the found message away from the top edge.
            object[] os = new object[2] { MsgID.ToString(), histroyBrowser.Height / 2 };
            histroyBrowser.Document.InvokeScript("goElement", os);
        }

        public void Search_Msgs()
        {
        }

        private void Search_Context_Msgs(string MsgID)
        {

        }

        /// <summary>
        /// 根据ToUserID填充
        /// </summary>
        private List<TextImageContact> setFromUserName(List<TextImageContact> msgs)
        {
            // mintime takes maxTime at the end of the first pass, so it holds the first message's
            // time. For example, times 10:00, 12:00 and 09:00 in that order give mintime 10:00 and
            // maxTime 12:00.
            DateTime mintime = DateTime.MinValue;//最小的时间
            DateTime maxTime = DateTime.MinValue;//最大的时间
            if (msgs != null && msgs.Count > 0)
            {
                foreach (TextImageContact c in msgs)
                {
                    if (c.TimeSended > maxTime)
                    { maxTime = c.TimeSended; }

                    // With exactly one contact, a message sent under that contact's mapped ID is
                    // credited back to the contact's own ID. This only happens when the mapped ID
                    // differs from it.
                    if (ToUserID != null && ToUserID.Count == 1)
                    {
                        string mapId = UTUContext.Current.ClientEngine.UserManager.GetMappingID(ToUserID[0]);//根据源账套id获取对应账套id
                        if (!Utlis.UserIDIsEquals(mapId, ToUserID[0]) && c.FromUserID.Equals(mapId, StringComparison.OrdinalIgnoreCase))
                        {//如果相等则说明是对方发的,则修改FromUserID
                            c.FromUserID = ToUserID[0];
                        }
                    }
                    else if (!c.FromUserID.Equals(UTUContext.Current.UserID, StringComparison.OrdinalIgnoreCase)
                        && ToUserID != null
                        && !ToUserID.Contains(c.FromUserID))
                    {
                        List<string> list = UTUContext.Current.ClientEngine.UserManager.GetUserIDByMappingID(c.FromUserID);
                        foreach (string id in list)
                        {
                            if (ToUserID.Contains(id))//说明配对了
                            {
                                c.FromUserID = id;
                                break;
                            }
                        }
                    }

                    // The display name is replaced only when user info is found; otherwise the
                    // message keeps its existing name.
                    PersonInfo p = UTUContext.Current.ClientEngine.UserManager.GetUserinfo(c.FromUserID);
                    if (p != null)
                    {
                        c.FromUserName = p.UserName;
                    }
                    if (mintime == DateTime.MinValue)
                    {
                        mintime = maxTime;
                    }
                }
                if (IsChangeDate)
                {
                    dateTimePicker1.Value = maxTime;
                }
                else
                {
                    this.dateTimePicker1.Value = mintime;
                    IsChangeDate = true;
                }
            }
            else
            {
                // An empty or null result clears the displayed rows and zeroes the counters.
                // setPageCount below still runs, so the labels finally show the operation's
                // counters.
                HtmlElement el1 = this.histroyBrowser.Document.GetElementById("tableBody");
                if (el1 != null && el1.InnerHtml != null)
                {
                    el1.InnerText = null;
                }
                CurrentPageID = 0;
                pageCount = 0;
                this.lblPageCount.Text = "0";
                this.txtMsgCount.Text = "0";
            }
            // The date label follows the picker, which is unchanged when the list was empty.
            this.lblDateTime.Text = dateTimePicker1.Value.ToString("yyyy-MM-dd");
            setPageCount();
            return msgs;
        }

        /// <summary>
        /// 显示下一页
        /// </summary>
        private void Search_Next_Page_Msgs()
        {
            // Page only moves when another page exists; on the last page this just rewrites the
            // page box and re-highlights. The operation pages with the stored search condition,
            // which is null when no search is active.
            if (CurrentPageID < pageCount)
            {
                CurrentPageID++;
                histroyBrowser.Megs = setFromUserName(GetChatOpData().NextPage(_findCondition, findparamters));
            }
            this.txtMsgCount.Text = CurrentPageID.ToString();
            if (this.histroyBrowser.IsFind)
            {
                // Rebuilding the page replaces the document's contents, so the search term is
                // highlighted again.
                histroyBrowser.Document.InvokeScript("SearchHighlight", new object[] { this._searchText });
            }
        }

        /// <summary>
        /// 上一页
        /// </summary>
        private void Search_Pre_Page_Msgs()
        {
            // Page 1 and pages past the total are left alone. For example, page 3 of 5 becomes 2,
            // and page 1 stays 1.
            if (CurrentPageID <= pageCount && CurrentPageID > 1)
            {
                CurrentPageID--;
                histroyBrowser.Megs = setFromUserName(GetChatOpData().PrePage(_findCondition, findparamters));
            }
            this.txtMsgCount.Text = CurrentPageID.ToString();
            if (this.histroyBrowser.IsFind)
            {
                histroyBrowser.Document.InvokeScript("SearchHighlight", new object[] { this._searchText });
            }
        }

        /// <summary>
        /// 第一页
        /// </summary>
        private void Search_First_Page_Msgs()
        {
            // If the reload leaves no pages, the method returns before touching the page box or
            // the highlight.
            histroyBrowser.Megs = setFromUserName(setFromUserName(GetChatOpData().FistPage(_findCondition, findparamters)));
            if (pageCount == 0)
            {
                return;
            }
            CurrentPageID = 1;
            this.txtMsgCount.Text = CurrentPageID.ToString();
            if (this.histroyBrowser.IsFind)
            {
                histroyBrowser.Document.InvokeScript("SearchHighlight", new object[] { this._searchText });
            }
        }

        /// <summary>
        /// 最后一页
        /// </summary>
        private void Search_Last_Page_Msgs()
        {
            histroyBrowser.Megs = setFromUserName(GetChatOpData().LastPage(_findCondition, findparamters));
            // setFromUserName has already refreshed pageCount from the operation, so the last page
            // number is current here.
            CurrentPageID = pageCount;
            this.txtMsgCount.Text = CurrentPageID.ToString();
            if (this.histroyBrowser.IsFind)
            {
                histroyBrowser.Document.InvokeScript("SearchHighlight", new object[] { this._searchText });
            }
        }

        /// <summary>
        /// 显示任意页
        /// </summary>
        private void Search_Any_Page_Msgs(int count)
        {
            // CurrentPageID is only set to count when it is below pageCount at this point.
            // setFromUserName has already copied the operation's page counter into it.
            histroyBrowser.Megs = setFromUserName(GetChatOpData().AnyPage(count, _findCondition, findparamters));
            if (CurrentPageID < pageCount)
            {
                CurrentPageID = count;
            }
            if (this.histroyBrowser.IsFind)
            {
                histroyBrowser.Document.InvokeScript("SearchHighlight", new object[] { this._searchText });
            }
        }

        private void btn_First_Click(object sender, EventArgs e)
        {
            Search_First_Page_Msgs();
        }

        private void btnPre_Click(object sender, EventArgs e)
        {
            Search_Pre_Page_Msgs();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Search_Next_Page_Msgs();
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            Search_Last_Page_Msgs();
        }

        private void txtMsgCount_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter. A number outside 1 to pageCount is rejected and cleared; with
            // pageCount 0 every number is rejected. Page 1 and the last page reuse their own
            // loaders; any other valid page goes through AnyPage.
            if (e.KeyValue == 13)
            {
                int page = 0;
                if (int.TryParse(txtMsgCount.Text, out page))
                {
                    if (page < 1 || page > pageCount)
                    {
                        MessageBox.Show(TextResource.ValidPageNumber, TextResource.Tips);
                        txtMsgCount.Text = string.Empty;
                        return;
                    }
                    if (page == 1)
                    {
                        Search_First_Page_Msgs();
                        return;
                    }
                    if (page == pageCount)
                    {
                        Search_Last_Page_Msgs();
                        return;
                    }
                    Search_Any_Page_Msgs(page);
                }
            }
            else if (e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.D9
                || e.KeyValue >= (int)Keys.NumPad0 && e.KeyValue <= (int)Keys.NumPad9
                || e.KeyValue == (int)Keys.Back)
            { }
            else
            {
                txtMsgCount.Text = oldMsgCount;
            }
        }
        #endregion

        private ChatMsgOperation _chatOpData;

        private void btnSure_Click(object sender, EventArgs e)
        {
            // Blank or space-only input is ignored; FindMsg trims the text itself.
            if (!string.IsNullOrEmpty(txtSearch.Text.Trim()))
            {
                FindMsg(DateRange.SelectedIndex, txtSearch.Text);
            }
        }

        /// <summary>
        /// WHERE fragment built by FindMsg and passed to every paging call; null outside search
        /// mode.
        /// </summary>
        private string _findCondition;

        /// <summary>
        /// 查找消息
        /// </summary>
        /// <param name="index">查找范围</param>
        public void FindMsg(int index, string searchText)
        {
            // Starts a fresh parameter set each time, so the names added below never clash with an
            // earlier search.
            this.findparamters = new Dictionary<string, object>();
            this._findCondition = "";

            this._findCondition = " Value like @SearchText";
            // The text is trimmed, wrapped in % for a LIKE match, and has < and > turned into
            // entities. For example "a<b" becomes "%a&lt;b%". The contract receives the same
            // wrapped value.
            findparamters.Add("SearchText", "%" + searchText.Trim().Replace(">", "&gt;").Replace("<", "&lt;") + "%");
            GetChatOpData().MsgExecCommandContract.SearchText = findparamters["SearchText"].ToString();
            // The combo box range applies only when no DateCondition is set. With index 0 and no
            // condition the fragment becomes " Value like @SearchText and TimeSended>@SendTime".
            // Index 3 returns null and adds no date filter.
            if (string.IsNullOrEmpty(this._dateCondition) && !string.IsNullOrEmpty(getDateRange(index)))
            {
                this._findCondition += " and TimeSended>@SendTime";
                findparamters.Add("SendTime", getDateRange(index));

            }
            if (!string.IsNullOrEmpty(_dateCondition))
            {
                _findCondition += " and " + this._dateCondition;
            }
            // Search mode is switched on before loading so the paging methods re-highlight later
            // pages.
            this.histroyBrowser.IsFind = true;
            this.histroyBrowser.Megs = setFromUserName(GetChatOpData().Find(this._findCondition, findparamters));
            if (histroyBrowser.Megs == null || histroyBrowser.Megs.Count == 0)
            {
                HtmlElement el1 = this.histroyBrowser.Document.GetElementById("tableBody");
                if (el1 != null && el1.InnerHtml != null)
                {
                    el1.InnerText = null;
                }
                CurrentPageID = 0;
                pageCount = 0;
                this.lblPageCount.Text = "0";
                this.txtMsgCount.Text = "0";
                lblMessage.Text = TextResource.NotFound;
            }
            else
            {
                // The count is the number of messages in the list returned for this search.
                lblMessage.Text = string.Format(TextResource.FoundMessages, histroyBrowser.Megs.Count);
            }
            this.top_Panel.Visible = true;
            // The raw text is kept so paging and deletion can highlight it again; the highlight
            // uses this text, not the %-wrapped parameter.
            _searchText = searchText;
            histroyBrowser.Document.InvokeScript("SearchHighlight", new object[] { searchText });
        }

        public List<string> GetSelectIDs()
        {
            if (this.histroyBrowser.Document != null)
            {
                // The page script returns the selected IDs, each followed by a comma. For example
                // "12,15," loses its last character and splits into "12" and "15". A null or empty
                // result returns null, not an empty list.
                object value = histroyBrowser.Document.InvokeScript("getSelectIDs");
                if ( value!= null)
                {
                    string str = value.ToString();
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str.Substring(0, str.Length - 1);
                        List<string> ids = str.Split(',').ToList<string>();
                        return ids;
                    }
                }
            }
            return null;
        }

        private string getDateRange(int index)
        {
            // Returns the lower bound for the range chosen in the combo box as a "yyyy-MM-dd
            // HH:mm:ss" string: index 0 is midnight seven days ago, 1 three months ago, 2 one year
            // ago. Any other index gives null and leaves the contract unchanged. It also sets the
            // contract's StartTime, and FindMsg calls it twice, so both values come from the same
            // date.
            string s = null;
            switch (index)
            {
                case 0:
                    s = DateTime.Now.Date.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss");
                    GetChatOpData().MsgExecCommandContract.StartTime = DateTime.Now.Date.AddDays(-7);
                    break;
                case 1:
                    s = DateTime.Now.Date.AddMonths(-3).ToString("yyyy-MM-dd HH:mm:ss");
                    GetChatOpData().MsgExecCommandContract.StartTime = DateTime.Now.Date.AddMonths(-3);
                    break;
                case 2:
                    s = DateTime.Now.Date.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss");
                    GetChatOpData().MsgExecCommandContract.StartTime = DateTime.Now.Date.AddYears(-1);
                    break;
                default:
                    break;
            }
            return s;
        }

        /// <summary>
        /// Named parameters for _findCondition, built by FindMsg and reused by every paging call.
        /// </summary>
        private Dictionary<string, object> findparamters;

        private string _searchText;

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box works like the search button.
            if (e.KeyValue == (int)Keys.Enter)
            {
                btnSure_Click(sender, e);
            }
        }

        private void dateTimePicker1_CloseUp(object sender, EventArgs e)
        {
            // Picking a date leaves search mode. A date up to today loads messages sent after
            // midnight of that day, and the picker moves to the first loaded message's time
            // because IsChangeDate is false. A later date loads the last page instead.
            histroyBrowser.IsFind = false;
            top_Panel.Visible = false;
            if (dateTimePicker1.Value.Date <= DateTime.Now.Date)
            {
                IsChangeDate = false;
                // The date is always cut to midnight, so choosing 15:30 on a day queries from that
                // day's 00:00:00.
                string w = " TimeSended>'" + dateTimePicker1.Value.Date.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                GetChatOpData().MsgExecCommandContract.StartTime = dateTimePicker1.Value.Date;
                histroyBrowser.AddMegsWithOutToEnd(setFromUserName(GetChatOpData().InitializHistoryRec(w, false)));
            }
            else
            {
                GetChatOpData().MsgExecCommandContract.StartTime = DateTime.MinValue;
                Search_Last_Page_Msgs();
            }

            // The start time is reset after either branch so later loads are not limited to the
            // chosen date.
            GetChatOpData().MsgExecCommandContract.StartTime = DateTime.MinValue;
            this.lblDateTime.Text = dateTimePicker1.Value.ToString("yyyy-MM-dd");
            // The picker is shown only while choosing; btnDatetime_Click makes it visible again.
            dateTimePicker1.Visible = false;
        }

        /// <summary>
        /// 删除当前聊天的所有记录
        /// </summary>
        public void DelMessage()
        {
            // After the user confirms, every message of this chat is removed and the current page
            // number is reloaded.
            if (MessageBox.Show(string.Format("您确定要删除与\"{0}\"的所有聊天记录吗？", this.ToUserName), TextResource.Tips, System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                GetChatOpData().DelMessage();
                Search_Any_Page_Msgs(CurrentPageID);
            }
        }

        /// <summary>
        /// 删除当前聊天选中的消息
        /// </summary>
        public void DelSelectedMegs()
        {
            // Confirmation comes before the selection is read. If nothing is selected, nothing is
            // deleted and the view is not reloaded.
            if (MessageBox.Show("您确定要删除选中的聊天记录吗？", TextResource.Tips, System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                List<string> ids = GetSelectIDs();
                if (ids != null && ids.Count > 0)
                {
                    GetChatOpData().DelSelectedMegs(ids);
                    Search_Any_Page_Msgs(CurrentPageID);
                    if (this.histroyBrowser.IsFind)
                    {
                        histroyBrowser.Document.InvokeScript("SearchHighlight", new object[] { this._searchText });
                    }
                }
            }
        }

        private void btn_back_Click(object sender, EventArgs e)
        {
            // Search state is cleared only while the find button is shown or search mode is on.
            // The date condition is always cleared, so Initialization reloads the full history
            // with an unfiltered contract.
            if (this.btnFind.Visible || this.histroyBrowser.IsFind)
            {
                panlFindTool.Visible = false;
                btnFind.Checked = false;
                this.txtSearch.Text = null;
                this._findCondition = null;
                GetChatOpData().MsgExecCommandContract.SearchText = string.Empty;
                GetChatOpData().MsgExecCommandContract.StartTime = DateTime.MinValue;
                GetChatOpData().MsgExecCommandContract.EndTime = DateTime.MaxValue;
                dateTimePicker1.Enabled = true;
            }
            this._dateCondition = string.Empty;
            Initialization();
        }

        private void btnFind_Click_1(object sender, EventArgs e)
        {
            // The button toggles the search bar. The date picker is disabled while searching,
            // which keeps date loads and text searches from mixing.
            btnFind.Checked = !btnFind.Checked;
            panlFindTool.Visible = btnFind.Checked;
            if (!panlFindTool.Visible)
            {
                top_Panel.Visible = false;
            }
            dateTimePicker1.Enabled = !btnFind.Checked;
            // Closing the bar resets the contract, leaves search mode and reloads the history
            // without conditions.
            if (!btnFind.Checked)
            {
                GetChatOpData().MsgExecCommandContract.SearchText = string.Empty;
                GetChatOpData().MsgExecCommandContract.StartTime = DateTime.MinValue;
                GetChatOpData().MsgExecCommandContract.EndTime = DateTime.MaxValue;

                this.histroyBrowser.IsFind = false;
                histroyBrowser.Megs = setFromUserName(GetChatOpData().InitializHistoryRec());
                this.txtSearch.Text = string.Empty;
                this._findCondition = null;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // This handler is not wired to any control in the shown designer code.
            dateTimePicker1.DropDownAlign = LeftRightAlignment.Left;
            dateTimePicker1.DoDragDrop(DateTime.Now, DragDropEffects.All);
            dateTimePicker1.SendToBack();
        }

        private void btnDatetime_Click(object sender, EventArgs e)
        {
            // F4 opens the picker's drop-down calendar, and closing it raises CloseUp, which does
            // the load.
            dateTimePicker1.Visible = true;
            dateTimePicker1.Focus();
            SendKeys.Send("{F4}");
        }

        /// <summary>
        /// Same instance as _chatOpData once setPageCount has run.
        /// </summary>
        private ChatMsgOperation chatMsgOp;
        private bool _isHideMsgManager=false;
        /// <summary>
        /// 显示消息管理器
        /// </summary>
        public event EventHandler<ShowMsgManagerEventArgs> ShowMsgManager;
        /// <summary>
        /// 是否显示消息管理器
        /// </summary>
        public bool IsHideMsgManager
        {
            set
            {
                // Setting true hides the button and shifts the paging strip right by the button's
                // width. Setting false only stores the value; the button is not shown again.
                _isHideMsgManager = value;
                if (value == true)
                {
                    btmMsgManager.Visible = false;
                    toolStrip1.Location = new Point(toolStrip1.Location.X + btmMsgManager.Width, toolStrip1.Location.Y);
                }
            }

            get { return _isHideMsgManager; }
        }

        /// <summary>
        /// 显示消息管理器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btmMsgManager_Click(object sender, EventArgs e)
        {
            // The event carries the chat ID so the handler knows which conversation to open.
            OnShowMsgManager(this, new ShowMsgManagerEventArgs() { ID = this.ChatID });
        }

        protected virtual void OnShowMsgManager(object sender, ShowMsgManagerEventArgs e)
        {
            // Nothing happens when no handler is attached.
            if (ShowMsgManager != null)
            {
                ShowMsgManager(sender, e);
            }
        }
    }
}
