/*
 * A message-history view that pages records into an embedded browser control, with a paging
 * toolbar, a hidden date picker, a search banner (pnlTop), a back button and delete items in the
 * browser's context menu. Every data request goes through SetDataSource, which raises GetPageData
 * with the selected date and current page and expects the handler to fill RowCount and
 * MessageInfos on the same args object. The rows go to the browser, and RowCount goes to
 * TotalRecords, which recomputes TotalPage and pulls CurrentPage into range. Navigation buttons,
 * the page box and the date picker all change CurrentPage first and then call SetDataSource.
 * Handlers for paging, the menu and the back button are wired in the Load handler, not in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UFIDA.U8.ECE.UTU.Client.UI.Controls.Resource;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Controls
{
    /// <summary>
    /// 短信历史记录浏览主界面
    /// </summary>
    public partial class ShowMessageControl : UserControl
    {

        #region 字段

        /// <summary>
        /// Created in the constructor and docked into pnlContent; it renders every page and holds
        /// the selection and the context menu.
        /// </summary>
        private ShowMessageWebBrowser showMessageWebBrowser;
        /// <summary>
        /// Stays at MinValue until Init or the date picker sets Date, so a page requested earlier
        /// is queried with DateTime.MinValue.
        /// </summary>
        private DateTime date = DateTime.MinValue;
        /// <summary>
        /// 0 means no page. Init writes this field directly, so the page box is not updated then.
        /// </summary>
        private int currentPage ;//当前页
        /// <summary>
        /// The event args carry no page size, so TotalPage matches the pages the GetPageData
        /// handler returns only if that handler uses this same size.
        /// </summary>
        private int pageSize = 10;//每页的记录数

        private int totalRecords ;//符合条件的记录总数
        private int totalPage ;//总的页码数
        private string searchText;//搜索字符串

        /// <summary>
        /// Holds the page box text captured on KeyDown, so KeyUp can put it back after a key that
        /// is not allowed.
        /// </summary>
        private string oldMsgCount = "";

        #endregion

        #region 事件

        public event EventHandler<EventArgs> BackButtonClick;

        public event EventHandler<EventArgs> DateSelectAction;

        /// <summary>
        /// Its handler fills RowCount and MessageInfos on the args. With no subscriber they stay 0
        /// and an empty list, so the view is emptied and paging resets to zero.
        /// </summary>
        public event EventHandler<GetPageDataEventArgs> GetPageData;

        /// <summary>
        /// These are public delegate fields, not events, so outside code can assign or invoke them
        /// directly. They are raised from the two context menu items.
        /// </summary>
        public EventHandler<GetPageDataEventArgs> DelSelectedItem;
        public EventHandler<GetPageDataEventArgs> DelAllItem;

        #endregion

        #region 构造函数
        public ShowMessageControl()
        {
            // Must come first, because the buttons and panels given images below are created here.
            InitializeComponent();

            //设置图片
            BtnPickDate.Image = UI.Controls.Theme.SetBackImage("Calendar.png");
            BtnFirst.Image = UI.Controls.Theme.SetBackImage("img_first.png");
            BtnPre.Image = UI.Controls.Theme.SetBackImage("img_Pre.png");
            BtnNext.Image = UI.Controls.Theme.SetBackImage("img_Next.png");
            BtnLast.Image = UI.Controls.Theme.SetBackImage("img_last.png");
            BtnBack.Image = UI.Controls.Theme.SetBackImage("img_back.png");
            pnlTop.BackgroundImage = UI.Controls.Theme.SetBackImage("BgDialog.png");
            pnlBottom.BackgroundImage = UI.Controls.Theme.SetBackImage("BgDialogBtm.png");
            utuToolStripPage.BackgroundImage = UI.Controls.Theme.SetBackImage("BgDialogBtm.png");


            //设置图片显示方式
            this.pnlTop.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlBottom.BackgroundImageLayout = ImageLayout.Stretch;
            this.utuToolStripPage.BackgroundImageLayout = ImageLayout.Stretch;

            ////默认显示时间
            lblDate.Text = DateTime.Now.ToShortDateString();

            //初始化显示控件
            showMessageWebBrowser = new ShowMessageWebBrowser();
            showMessageWebBrowser.Dock = DockStyle.Fill;
            pnlContent.Controls.Add(showMessageWebBrowser);
            // Paging handlers, delete menu items and the back button are wired in the Load handler
            // instead of here.
            this.Load += new EventHandler(ShowMessageControl_Load);
        }

        #endregion

        #region 方法



        /// <summary>
        /// Hides the picker and the search banner at load; the banner is shown again only by a
        /// search in SetDataSource.
        /// </summary>
        void ShowMessageControl_Load(object sender, EventArgs e)
        {
            this.ReserveEventSearch();

            this.CreateDelMenuItem();

            this.pickDate.Visible = false;
            this.pnlTop.Visible = false;
            this.BtnBack.Click += new EventHandler(BtnBack_Click);
        }

        #region 题头选择日期栏
        /// <summary>
        /// The setter also writes the label as yyyy-MM-dd. The constructor sets the label to today
        /// without touching the field, so the label can show today while the field is still
        /// MinValue.
        /// </summary>
        private DateTime Date
        {
            set
            {
                this.lblDate.Text = value.ToString("yyyy-MM-dd");
                this.date = value;
            }
            get
            {
                return this.date;
            }
        }
        #endregion


        #region 删除的右键菜单

        /// <summary>
        /// The item names matter: Document_ContextMenuShowing finds these items by name in the
        /// browser's menu to show or hide them.
        /// </summary>
        private void CreateDelMenuItem()
        {
            ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem();
            ToolStripMenuItem toolStripMenuItem3 = new ToolStripMenuItem();

            // 
            // contextMenuItemDelSelectItem
            // 
            toolStripMenuItem2.Name = "contextMenuItemDelSelectItem";
            toolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            toolStripMenuItem2.Text = "删除选中记录";
            toolStripMenuItem2.Click += new System.EventHandler(this.contextMenuItemDelSelectItem_Click);
            // 
            // contextMenuItemDelAllItem
            // 
            toolStripMenuItem3.Name = "contextMenuItemDelAllItem";
            toolStripMenuItem3.Size = new System.Drawing.Size(152, 22);
            toolStripMenuItem3.Text = "删除所有记录";
            toolStripMenuItem3.Click += new System.EventHandler(this.contextMenuItemDelAllItem_Click);

            this.showMessageWebBrowser.CusContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItem2,
            toolStripMenuItem3});

            // The handler is attached only if the browser already has a Document at load;
            // otherwise the menu visibility is never switched.
            if (this.showMessageWebBrowser.Document != null)
            {
                this.showMessageWebBrowser.Document.ContextMenuShowing += new HtmlElementEventHandler(Document_ContextMenuShowing);
            }
        }

        /// <summary>
        /// With records selected, the copy item is shown if it is enabled and the delete items are
        /// hidden; otherwise the delete items are shown. With no selection, only the delete items
        /// are hidden. Cut and paste are hidden in every case.
        /// </summary>
        void Document_ContextMenuShowing(object sender, HtmlElementEventArgs e)
        {
            List<string> ids = SelectedMessageIds;
            if (ids != null && ids.Count > 0)
            {
                if (this.showMessageWebBrowser.CusContextMenu.Items["ContextMenuItemCopy"].Enabled)
                {
                    this.showMessageWebBrowser.CusContextMenu.Items["ContextMenuItemCopy"].Visible = true;
                    this.showMessageWebBrowser.CusContextMenu.Items["contextMenuItemDelSelectItem"].Visible = false;
                    this.showMessageWebBrowser.CusContextMenu.Items["contextMenuItemDelAllItem"].Visible = false;
                }
                else
                {
                    this.showMessageWebBrowser.CusContextMenu.Items["ContextMenuItemCopy"].Visible = false;
                    this.showMessageWebBrowser.CusContextMenu.Items["contextMenuItemDelSelectItem"].Visible = true;
                    this.showMessageWebBrowser.CusContextMenu.Items["contextMenuItemDelAllItem"].Visible = true;
                }
            }
            else
            {
                this.showMessageWebBrowser.CusContextMenu.Items["contextMenuItemDelSelectItem"].Visible = false;
                this.showMessageWebBrowser.CusContextMenu.Items["contextMenuItemDelAllItem"].Visible = false;
            }
            this.showMessageWebBrowser.CusContextMenu.Items["contextMenuItemCut"].Visible = false;
            this.showMessageWebBrowser.CusContextMenu.Items["ContextMenuItemPaste"].Visible = false;


        }

        private void contextMenuItemDelSelectItem_Click(object sender, EventArgs e)
        {
            // Both delete requests carry the current Date and page 0, not the current page.
            this.OnDelSelectedItem(sender, new GetPageDataEventArgs(Date, 0));
        }
        private void contextMenuItemDelAllItem_Click(object sender, EventArgs e)
        {
            this.OnDelAllItem(sender, new GetPageDataEventArgs(Date, 0));
        }
        #endregion

        #region 分页栏

        protected void OnDelSelectedItem(object sender, GetPageDataEventArgs e)
        {
            if (DelSelectedItem != null)
            {
                DelSelectedItem(sender, e);
            }
        }
        protected void OnDelAllItem(object sender, GetPageDataEventArgs e)
        {
            if (DelAllItem != null)
            {
                DelAllItem(sender, e);
            }
        }

        /// <summary>
        /// 每页的记录数
        /// </summary>
        public int PageSize
        {
            get
            {
                return pageSize;
            }
            set
            {
                pageSize = value;
                if (value != 0)
                {
                    // Ceiling division: 25 records at size 10 gives 25 % 10 = 5, so 25 / 10 + 1 =
                    // 3 pages. Size 0 leaves TotalPage unchanged, and CurrentPage is not clamped
                    // here.
                    TotalPage = TotalRecords % value == 0 ? TotalRecords / value : TotalRecords / value + 1;
                }
            }
        }

        /// <summary>
        /// 当前页码
        /// </summary>
        private int CurrentPage
        {
            get
            {
                return currentPage;
            }
            set
            {
                this.currentPage = value;
                // Page 0 is shown as an empty box.
                this.txtPage.Text = value == 0 ? string.Empty : value.ToString();

            }
        }

        /// <summary>
        /// 符合条件的记录总数
        /// </summary>
        private int TotalRecords
        {
            get
            {
                return totalRecords;
            }
            set
            {
                this.totalRecords = value;
                // With records and a page size, page count is a ceiling division, and a current
                // page of 0 or past the end jumps to the last page. Example: after a search set
                // page 0, RowCount 25 gives TotalPage 3 and CurrentPage 3. No data is requested
                // again here.
                if (value != 0 && PageSize != 0)
                {
                    this.TotalPage = value % PageSize == 0 ? value / PageSize : value / PageSize + 1;

                    if (this.CurrentPage <= 0 || this.CurrentPage > TotalPage)
                    {
                        this.CurrentPage = this.TotalPage;
                    }
                }
                else
                {
                    // No records, or page size 0, resets both to 0, which empties the box and
                    // shows "/0".
                    this.CurrentPage = 0;
                    TotalPage = 0;
                }
            }
        }

        /// <summary>
        /// 总的页码数
        /// </summary>
        private int TotalPage
        {
            get
            {
                return totalPage;
            }
            set
            {
                this.totalPage = value;
                this.lblTotalPage.Text = string.Format("/{0}", value);
            }
        }

        #endregion

        /// <summary>
        /// 保留原来的事件并添加自已的事件
        /// </summary>
        private void ReserveEventSearch()
        {
            this.BtnPickDate.Click += new EventHandler(BtnPickDate_Click);
            this.BtnFirst.Click += new EventHandler(BtnFirst_Click);
            this.BtnPre.Click += new EventHandler(BtnPre_Click);
            this.BtnNext.Click += new EventHandler(BtnNext_Click);
            this.BtnLast.Click += new EventHandler(BtnLast_Click);
            this.txtPage.KeyDown += new KeyEventHandler(txtPage_KeyDown);
            this.txtPage.KeyUp += new KeyEventHandler(txtPage_KeyUp);

            this.pnlBottom.SizeChanged += new EventHandler(pnlBottom_SizeChanged);
            // The strip is not docked, so its width is copied now and again on every pnlBottom
            // resize.
            this.utuToolStripPage.Width = pnlBottom.Width;
            this.pickDate.CloseUp += new EventHandler(pickDate_CloseUp);
        }

        void pnlBottom_SizeChanged(object sender, EventArgs e)
        {
            this.utuToolStripPage.Width = pnlBottom.Width;
        }

        private void BtnPickDate_Click(object sender, EventArgs e)
        {
            this.pickDate.Visible = true;
            this.pickDate.Focus();
            // F4 opens the focused DateTimePicker's dropdown; closing it raises CloseUp, which
            // applies the date.
            SendKeys.Send("{F4}");
        }

        private void BtnFirst_Click(object sender, EventArgs e)
        {
            // The guards skip a fetch when there are no pages or the target page is already
            // current; Pre, Next and Last follow the same pattern.
            if (this.TotalPage != 0 && this.CurrentPage != 1)
            {
                this.CurrentPage = 1;
                this.SetDataSource(false, null);
            }
        }

        private void BtnPre_Click(object sender, EventArgs e)
        {
            if (this.TotalPage != 0 && this.CurrentPage > 1)
            {
                this.CurrentPage--;
                this.SetDataSource(false, null);
            }
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            if (this.TotalPage != 0 && this.CurrentPage < this.TotalPage)
            {
                this.CurrentPage++;
                this.SetDataSource(false, null);
            }
        }

        private void BtnLast_Click(object sender, EventArgs e)
        {
            if (this.TotalPage != 0 && this.CurrentPage != this.TotalPage)
            {
                this.CurrentPage = this.TotalPage;
                this.SetDataSource(false, null);
            }
        }

        private void txtPage_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs before the key changes the text, so the value from before the keystroke is
            // kept.
            this.oldMsgCount = this.txtPage.Text;
        }

        private void txtPage_KeyUp(object sender, KeyEventArgs e)
        {
            int pageNumber = 0;

            if (int.TryParse(txtPage.Text, out pageNumber))//能解析为数字
            {
                // Example: typing 12 with TotalPage 5 shows the warning and clears the box. With
                // TotalPage 0, every number is rejected.
                if (pageNumber < 1 || pageNumber > this.TotalPage)
                {
                    MessageBox.Show(TextResource.ValidPageNumber,TextResource.Tips);
                    this.txtPage.Text = string.Empty;

                }
                else
                {
                    // A valid number becomes current right away, but data is only fetched when the
                    // key is Enter (code 13).
                    this.CurrentPage = pageNumber;
                    if (e.KeyValue == 13)//按下Enter键
                    {
                        SetDataSource(false, null);
                    }
                }
            }
            else
            {
                if ((e.KeyValue >= 48 && e.KeyValue <= 57)//数字键输入
                    || (e.KeyValue >= 96 && e.KeyValue <= 105))//小键盘数字输入
                {
                }
                else if (e.KeyValue == 8) //退格键
                {
                }
                else
                {
                    // Any other key that leaves unparsable text restores the text saved on
                    // KeyDown.
                    this.txtPage.Text = this.oldMsgCount;
                }
            }
        }

        private void BtnBack_Click(object sender, EventArgs e)
        {
            // Clears the search state and notifies listeners but does not fetch again; any refresh
            // is left to the BackButtonClick handler.
            pnlTop.Visible = false;
            searchText = string.Empty;

            OnBackButtonClick(sender, e);
        }

        private void pickDate_CloseUp(object sender, EventArgs e)
        {
            // Order matters: the date and page 1 are set before DateSelectAction and the fetch, so
            // both see the new date. Passing null text leaves the search banner as it was.
            Date = pickDate.Value;
            pickDate.Visible = false;
            CurrentPage = 1;
            OnDateSelectAction(sender, e);
            this.SetDataSource(false, null);

            if (this.showMessageWebBrowser.Document != null)
                this.showMessageWebBrowser.Document.InvokeScript("goTop");

        }

        protected virtual void OnBackButtonClick(object sender, EventArgs e)
        {
            if (this.BackButtonClick != null)
                this.BackButtonClick(sender, e);
        }

        protected virtual void OnDateSelectAction(object sender, EventArgs e)
        {
            if (this.DateSelectAction != null)
                this.DateSelectAction(sender, e);
        }

        protected virtual void OnGetPageData(object sender, GetPageDataEventArgs e)
        {
            if (this.GetPageData != null)
                this.GetPageData(sender, e);
        }

        public void SetDataSource(bool isSearch, string text)
        {
            if (isSearch)
            {
                // A search always asks for page 0; after the result, the TotalRecords setter moves
                // the page to the last page.
                CurrentPage = 0;
            }
            GetPageDataEventArgs e = new GetPageDataEventArgs(this.Date.Date, CurrentPage);
            OnGetPageData(this, e);

            showMessageWebBrowser.MessageInfos = e.MessageInfos;

            // Text decides the banner: a search shows it and stores the text, string.Empty hides
            // it and clears the text, and null (used by paging) keeps the current state.
            if (isSearch)
            {
                searchText = text;
                pnlTop.Visible = true;
            }
            else if (text == string.Empty)
            {
                pnlTop.Visible = false;
                searchText = text;
            }

            if (pnlTop.Visible)
            {
                lblMessage.Text = string.Format("已搜索到{0}条记录", e.RowCount);
            }

            // Paging calls pass false here, so the browser's IsSearch turns off even though the
            // stored search text is still sent.
            showMessageWebBrowser.IsSearch = isSearch;
            showMessageWebBrowser.SearchText = searchText;

            // Set last, because it recomputes TotalPage and may move CurrentPage from the RowCount
            // the handler just filled in.
            this.TotalRecords = e.RowCount;


        }


        public List<string> SelectedMessageIds
        {
            get
            {
                return showMessageWebBrowser.SelectedMessageIds;
            }
        }

        /// <summary>
        /// Resets state without fetching; the caller must call SetDataSource for the view to
        /// refresh.
        /// </summary>
        public void Init()
        {
            currentPage = 0;
            searchText = string.Empty;
            Date = DateTime.Now;
            pnlTop.Visible = false;
        }
        #endregion
    }

    /// <summary>
    /// Carries the request (date and page) to GetPageData subscribers, and carries their result
    /// (RowCount and MessageInfos) back on the same object.
    /// </summary>
    public class GetPageDataEventArgs : EventArgs
    {
        public GetPageDataEventArgs(DateTime date, int currentPage)
        {
            this.Date = date;
            // Negative pages are stored as 0, so a search and the delete requests both arrive as
            // page 0.
            CurrentPage = currentPage <= 0 ? 0 : currentPage;
            RowCount = 0;
            MessageInfos = new List<MessageInfo>();
        }

        /// <summary>
        /// 查询日期
        /// </summary>
        public DateTime Date { get; private set; }
        /// <summary>
        /// 当前页
        /// </summary>
        public int CurrentPage { get; private set; }
        /// <summary>
        /// 满足条件的记录数
        /// </summary>
        public int RowCount { get; set; }

        /// <summary>
        /// 满足条件的短信记录
        /// </summary>
        public List<MessageInfo> MessageInfos { get; set; }
    }

}
