/*
 * Hosts a left column of three UCButton selectors and a centre panel, and brings the matching
 * child to the front when a button is selected: the submit page, the submitted-question list or
 * the admin list. The Hashtable given to the constructor holds flags, read by casting to bool,
 * that decide which children exist. On each selection they also decide whether the submit page may
 * open or the selection is moved to the submitted list. Only one button stays selected, because
 * the handler clears the one remembered in _ucSelected. The public methods let other code drive
 * selection, and one QAQueryArgs kept in _agrs carries the list filter across selections.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using ServiceDesktop.Infrastructure.Plugins;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.AccountManagement.Interface.Services;
using System.Collections;
using ServiceDesktop.EnterpriseAuth.Interface.Services;
using ServiceDesktop.Plugins.U8QA.Properties;
using ServiceDesktop.Controls;


namespace ServiceDesktop.Plugins.U8QA
{
    public partial class U8QAView : PluginView
    {
        public U8QAView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Filter shared by both list tabs; it is created on the first selection of either list tab
        /// and replaced whenever SelectSubmitted is called.
        /// </summary>
        private QAQueryArgs _agrs = null;

        private string _appUrl;

        public string AppUrl
        {
            get { return _appUrl; }
            set { _appUrl = value; }
        }

        /// <summary>
        /// Flag table; entries are unboxed with (bool) casts, so a missing "issubmityy", "isadmin"
        /// or "isprotocoluser" entry throws NullReferenceException at the cast.
        /// </summary>
        Hashtable _ht = null;

        private bool _canSee = false;//是否有查看已经提交的问题菜单操作权限
        public bool CanSee
        {
            get { return _canSee; }
            set { _canSee = value; }
        }


        /// <summary>
        /// Builds none of the child pages, so the selection handler's null checks skip showing
        /// anything for views made this way.
        /// </summary>
        public U8QAView(string strU8QAURL, Hashtable ht)
        {
            InitializeComponent();
            AppUrl = strU8QAURL;
            _ht = ht;

        }

        /// <summary>
        /// WorkItem is set here because the service properties below resolve through it; the
        /// children are built before the tab preselection at the end, so a handler run by setting
        /// IsSelected finds them.
        /// </summary>
        public U8QAView(Hashtable ht, WorkItem workItem)
            :this()
        {
            _ht = ht;
            base.WorkItem = workItem;

            ISDLogger.Info("加载提交问题界面开始");
            _ucSubmitQuestion = new UCSubmitQuestion(_ht, this);
            _ucSubmitQuestion.Dock = DockStyle.Fill;
            ISDLogger.Info("加载提交问题界面结束");

            ISDLogger.Info("加载我提交的问题界面开始");
            _ucQuestionList = new UCQuestionList(_ht, this);
            _ucQuestionList.Dock = DockStyle.Fill;
            ISDLogger.Info("加载我提交的问题界面开始");

            // The admin list exists only when "issubmityy" is false and "isadmin" is true; in
            // every other case its button is hidden and _ucQuestionListAdmin stays null.
            if ((bool)ht["issubmityy"] || !(bool)ht["isadmin"] )
            {
                //判断打开的页面是不是此视图对应的用户权限，比如“提交给我的问题”显示状态，其他控制是否可再次点击“提交给我的问题”要根据登录的用户是不是管理员来判断
                ucButtonSubmittome.Visible = false;

            }
            else
            {
                _ucQuestionListAdmin = new UCQuestionListAdmin(ht, this);
                _ucQuestionListAdmin.Dock = DockStyle.Fill;

            }
            // A null "tabitem" preselects nothing, and any value other than SubmitToMe or Submited
            // selects the submit button.
            if (ht["tabitem"] != null)
            {
                switch ((QAQueryArgs.TabItemType)ht["tabitem"])
                {
                    case QAQueryArgs.TabItemType.SubmitToMe:
                        ucButtonSubmittome.IsSelected = true;
                        break;
                    case QAQueryArgs.TabItemType.Submited:
                        ucButtonSubmitted.IsSelected = true;
                        break;
                    default:
                        ucButtonSubmit.IsSelected = true;
                        break;
                }
            }
        }

        private void U8QAForm_Load(object sender, EventArgs e)
        {
            // Wait cursor is switched on for the whole application and cleared by the first timer
            // tick, about 1000 ms later.
            Application.UseWaitCursor = true;
            this.timer1.Start();
        }

        private void U8QAForm_Resize(object sender, EventArgs e)
        {

        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            Application.UseWaitCursor = false;
            // Disabling the timer after one tick makes the cursor reset happen only once per load.
            this.timer1.Enabled = false;
        }
        #region 提交问题选项卡相关
        public void SelectTab(int index)
        {
            // 0 selects submit, 1 submitted, 2 submitted-to-me; any other index does nothing.
            switch (index)
            {
                case 0:
                    if (ucButtonSubmit != null)
                        this.ucButtonSubmit.IsSelected = true;
                    break;
                case 1:
                    if (ucButtonSubmitted != null)
                        this.ucButtonSubmitted.IsSelected = true;
                    break;
                case 2:
                    if (ucButtonSubmittome != null)
                        this.ucButtonSubmittome.IsSelected = true;
                    break;
            }
        }
        /// <summary>
        /// 选择指定tab时，控制当前显示页面清空
        /// </summary>
        /// <param name="index"></param>
        public void InitTabUrl(int index)
        {
            // Only index 1 does work: it swaps in a new submitted list and resets the status
            // filter to All, in _agrs or, if no filter exists yet, in an existing "questionstatus"
            // entry.
            switch (index)
            {
                case 0:
                    break;
                case 1:
                    // The replaced control stays in panelCenter; Contains fails for the new one,
                    // so the next selection adds it on top.
                    _ucQuestionList = new UCQuestionList(_ht, this);
                    _ucQuestionList.Dock = DockStyle.Fill;

                    if(_agrs!=null)
                        _agrs.Status = QAQueryArgs.QuestionStatus.All;
                    else if (_ht.Contains("questionstatus"))
                        _ht["questionstatus"] = "All";

                    break;
                case 2:
                    break;

            }
        }
        #endregion
        #region 提交问题选项卡相关
        /// <summary>
        /// 当前被选中的项
        /// </summary>
        private UCButton _ucSelected = null;
        /// <summary>
        /// 提交问题
        /// </summary>
        private UCSubmitQuestion _ucSubmitQuestion = null;

        /// <summary>
        /// 已提交的问题列表
        /// </summary>
        private UCQuestionList _ucQuestionList = null;

        /// <summary>
        /// Null unless the constructor met the admin condition; QuickReply and the submitted-to-me
        /// branch depend on it.
        /// </summary>
        private UCQuestionListAdmin _ucQuestionListAdmin = null;

        public IUserSelectService UserSelectService
        {
            // Looked up on every access with no caching, so WorkItem must be set first.
            get { return base.WorkItem.Services.Get<IUserSelectService>(); }
        }

        public IEnterpriseAuthService EnterpriseAuthService
        {
            get { return base.WorkItem.Services.Get<IEnterpriseAuthService>(); }
        }

        public IValidateContactInformationService ValidateContactInformationService
        {
            get { return base.WorkItem.Services.Get<IValidateContactInformationService>(); }
        }
        /// <summary>
        /// Shared by all three buttons; only a button becoming selected is handled, and deselection
        /// events fall through.
        /// </summary>
        private void ucButtonSubmit_SelectedChanged(object sender, EventArgs e)
        {
            UCButton button = (UCButton)sender;
            if (button.IsSelected)
            {
                if (button == this.ucButtonSubmit)
                {//提交问题
                    // With "issubmityy" set, protocol users need a validated email or mobile, and
                    // other users get the tip and are moved to the submitted list; without it,
                    // only admins who are not protocol users are turned away.
                    if ((bool)_ht["issubmityy"])
                    {
                        //判断当前登录用户是否绑定手机或邮箱
                        if ((bool)_ht["isprotocoluser"])
                        {
                            UserData user = UserSelectService.CurrentUser;

                            //检查是否绑定了邮箱/检查是否绑定了手机
                            if (!user.IsEmailValidate && !user.IsMobileValidate)
                            {
                                ValidateContactInformationService.Validate(UserSelectService);
                                // The same UserData instance is checked again, so this passes only
                                // if the result of Validate shows on that object.
                                if (!user.IsEmailValidate && !user.IsMobileValidate)
                                {
                                    // Clearing submit and selecting submitted moves the user to
                                    // the list; the early return skips the _ucSelected update
                                    // below.
                                    this.ucButtonSubmit.IsSelected = false;
                                    this.ucButtonSubmitted.IsSelected = true;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show(_ht["isprotocolusertip"].ToString());
                            this.ucButtonSubmit.IsSelected = false;
                            this.ucButtonSubmitted.IsSelected = true;
                            return;
                        }

                    }
                    else if ((bool)_ht["isadmin"] && !(bool)_ht["isprotocoluser"])
                    {
                        MessageBoxEx.Show(_ht["isprotocolusertip"].ToString());
                        this.ucButtonSubmit.IsSelected = false;
                        this.ucButtonSubmitted.IsSelected = true;
                        return;
                    }
                    if (_ucSubmitQuestion != null)
                    {
                        // Each page is added to panelCenter once; they stay stacked there, and
                        // BringToFront picks the visible one.
                        if (!this.panelCenter.Controls.Contains(_ucSubmitQuestion))
                            this.panelCenter.Controls.Add(_ucSubmitQuestion);
                        // The browser page is refreshed each time the submit tab is chosen.
                        this._ucSubmitQuestion.ReloadUrl();

                        _ucSubmitQuestion.BringToFront();
                    }

                }
                else if (button == this.ucButtonSubmitted)
                {//已提交的问题
                    if (_ucQuestionList != null)
                    {
                        if (!this.panelCenter.Controls.Contains(_ucQuestionList))
                            this.panelCenter.Controls.Add(_ucQuestionList);

                        if (_agrs == null)
                        {
                            _agrs = new QAQueryArgs();
                            _agrs.Status = QAQueryArgs.QuestionStatus.All;
                            // Day-of-month minus one is subtracted, giving the first of the month;
                            // on the 17th, AddDays(-16) lands on the 1st at the current time of
                            // day.
                            _agrs.DateFrom = DateTime.Now.AddDays(-DateTime.Now.Day + 1);
                            _agrs.DateTo = DateTime.Now;
                        }
                        // Passes the kept filter on, so returning to this tab reuses the last
                        // filter instead of the default.
                        SelectSubmitted(_agrs);

                        _ucQuestionList.BringToFront();
                    }

                }
                else if (button == this.ucButtonSubmittome)
                {//提交我的问题
                    if (_ucQuestionListAdmin != null)
                    {
                        if (!this.panelCenter.Controls.Contains(_ucQuestionListAdmin))
                            this.panelCenter.Controls.Add(_ucQuestionListAdmin);
                        // The filter is created here but not passed to the admin list; it is kept
                        // for the submitted tab.
                        if (_agrs == null)
                        {
                            _agrs = new QAQueryArgs();
                            _agrs.Status = QAQueryArgs.QuestionStatus.All;
                            _agrs.DateFrom = DateTime.Now.AddDays(-DateTime.Now.Day + 1);
                            _agrs.DateTo = DateTime.Now;
                        }

                        _ucQuestionListAdmin.BringToFront();
                    }
                }
                // Clearing the previous button keeps a single selection; if the same button is
                // chosen twice, it is cleared and then stored again.
                if (_ucSelected != null)
                {
                    _ucSelected.IsSelected = false;
                }
                _ucSelected = button;
            }
        }

        /// <summary>
        /// 指定提交问题页面
        /// </summary>
        /// <param name="qid"></param>
        public void SubmitYy(string qid)
        {
            // Selecting the tab runs the same gate as a click; the qid navigation then runs even
            // if the gate moved the selection away.
            if (this.ucButtonSubmit != null)
                this.ucButtonSubmit.IsSelected=true;
            // Needs the child built by the WorkItem constructor.
            _ucSubmitQuestion.SubmitYy(qid);
        }

        /// <summary>
        /// 快速回复
        /// </summary>
        /// <param name="qyqid"></param>
        /// <param name="content"></param>
        public void QuickReply(string qyqid, string content)
        {
            if (this.ucButtonSubmittome != null)
                this.ucButtonSubmittome.IsSelected = true;
            // Needs _ucQuestionListAdmin, which is null when the submitted-to-me button was hidden
            // at construction.
            _ucQuestionListAdmin.QuickReply(qyqid, content);
        }
        #endregion
        #region 已提交问题选项卡
        /// <summary>
        /// 只处理已提交的tab
        /// </summary>
        /// <param name="agrs"></param>
        public void SelectSubmitted(QAQueryArgs agrs)
        {
            // Kept so a later selection of the submitted tab reuses this filter.
            _agrs = agrs;

            _ucQuestionList.SelectSubmitted(_agrs);//点击状态要根据ComBox里面选中的确定
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
