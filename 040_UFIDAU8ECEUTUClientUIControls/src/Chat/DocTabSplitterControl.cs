/*
 * Header strip for a chat document tab. A centred arrow picture toggles a collapsed/expanded flag,
 * and toolstrip buttons on the right let callers add members, leave, or start a discussion. Each
 * button click goes through a private handler to a public On... method, which raises the matching
 * event only when it has a subscriber. The arrow is re-centred on load and on every resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Chat
{
    public partial class DocTabSplitterControl : UserControl
    {
        /// <summary>
        /// Holds the arrow's toggled state. It starts false to match the Btn_down image set in
        /// SetThemes, and each OnSpliteClick flips it.
        /// </summary>
        private bool _isClose = false;

        public DocTabSplitterControl()
        {
            InitializeComponent();
            SetThemes();

            this.Load += new EventHandler(DocTabSplitterControl_Load);
            // Clicking the strip's own surface toggles it just as the arrow does, so SpliteClick
            // subscribers may receive this control, rather than the picture box, as the sender.
            this.Click += new EventHandler(OnSpliteClick);
            this.SizeChanged += new EventHandler(DocTabSplitterControl_SizeChanged);
        }

        void DocTabSplitterControl_SizeChanged(object sender, EventArgs e)
        {
            SetBtnSpliteLocation();
        }

        void DocTabSplitterControl_Load(object sender, EventArgs e)
        {
            SetBtnSpliteLocation();
        }

        private void SetThemes()
        {
            this.btnPushoff.Image = (Image)Theme.SetBackImage("img_pushOff.png");
            this.btnAddUser.Image = (Image)Theme.SetBackImage("BtnGroupDefault.png");
            this.btnSplite.Image = (Image)Theme.SetBackImage("Btn_down.png");
            this.btnShowChatForm.Image = (Image)Theme.SetBackImage("Btn_EnterDiscussion.png");

            this.utuToolStrip1.BackgroundImage = (Image)Theme.SetBackImage("BgDialogMid.png");
            this.BackgroundImage = (Image)Theme.SetBackImage("BgDialogMid.png");

            // The start-discussion button starts hidden; callers can show it by its item name
            // through SetButtonVisible.
            this.btnShowChatForm.Visible = false;
        }

        public void SetBtnSpliteLocation()
        {
            // The picture box is 40 pixels wide, so subtracting 20 from half the width centres it:
            // at the designer width of 360 it sits at x = 160.
            this.btnSplite.Location = new Point(this.Width / 2 - 20, 5);
        }

        public void SetButtonVisible(string name, bool visible)
        {
            // Items are found by their Name. An unknown name makes the indexer return null, and
            // this assignment then throws.
            this.utuToolStrip1.Items[name].Visible = visible;
        }

        public void SetButtonEnable(string name, bool enable)
        {
            this.utuToolStrip1.Items[name].Enabled = enable;
        }

        #region 事件

        public event EventHandler<EventArgs> SpliteClick;

        public event EventHandler<EventArgs> AddUserClick;

        public event EventHandler<EventArgs> PushoffClick;

        public event EventHandler<EventArgs> ShowChatForm;

        public void OnSpliteClick(object sender, EventArgs e)
        {
            _isClose = !_isClose;
            // The first click sets the flag to true and shows the up arrow; the next click
            // restores the down arrow.
            this.btnSplite.Image = (Image)(_isClose ? Theme.SetBackImage("Btn_up.png") : Theme.SetBackImage("Btn_down.png"));
            if (SpliteClick != null)
            {
                SpliteClick(sender, e);
            }
        }

        /// <summary>
        /// 添加联系人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAddUserClick(object sender, EventArgs e)
        {
            if (this.AddUserClick != null)
            {
                AddUserClick(sender, e);
            }
        }

        /// <summary>
        /// 退出讨论组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnPushoffClick(object sender, EventArgs e)
        {
            if (this.PushoffClick != null)
            {
                PushoffClick(sender, e);
            }
        }

        public void OnShowChatForm(object sender, EventArgs e)
        {
            if (this.ShowChatForm != null)
            {
                this.ShowChatForm(sender, e);
            }
        }

        private void btnPushoff_Click(object sender, EventArgs e)
        {
            OnPushoffClick(sender, e);
        }

        private void btnAddUser_Click(object sender, EventArgs e)
        {
            OnAddUserClick(sender, e);
        }

       
        private void btnSplite_Click(object sender, EventArgs e)
        {
            this.OnSpliteClick(sender, e);
        }

        private void btnShowChatForm_Click(object sender, EventArgs e)
        {
            OnShowChatForm(sender, e);
        }
        #endregion
    }
}
