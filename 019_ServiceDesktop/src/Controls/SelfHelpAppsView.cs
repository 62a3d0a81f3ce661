/*
 * Builds a panel where users pick self-service apps into a favorites list and remove them again.
 * Init runs once to create nine fixed removal slots and one row of add buttons for each plugin
 * category. Adding or removing edits a list kept in WorkItem state under the key "FavariteApps",
 * refreshes the removal slots and raises FavoriteCommandsChanged with that list. Two subjects
 * drive a notice that shows when the favorites are full and hides after a delay or on removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows.Forms;
using ServiceDesktop.MainWorkbench.Views;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using ServiceDesktop.Infrastructure.Interface.Services;
using ServiceDesktop.Infrastructure;
using System.Reactive.Subjects;
using ServiceDesktop.AccountManagement.Interface.Services;
using System.Diagnostics;
using ServiceDesktop.AccountManagement;
using ServiceDesktop.Log;


namespace ServiceDesktop.Controls
{
    /// <summary>
    /// 常用自助应用菜单
    /// </summary>
    public partial class SelfHelpAppsView : UserControl
    {
        #region Fields

        /// <summary>
        /// 应用列表
        /// </summary>
        Dictionary<IPluginCategoryInfo, List<IPluginInfo>> _dict;
        

        /// <summary>
        /// 可删除列表
        /// </summary>
        List<SelfHelpAppRemoveButton> _removeButtons;

        #endregion

        #region Constructors

        public SelfHelpAppsView()
        {
            InitializeComponent();
        }

        #endregion

        #region Services

        /// <summary>
        /// 工作项
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        /// <summary>
        /// 服务
        /// </summary>
        [ServiceDependency]
        public IPluginEnumerator PluginEnumerator { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// 常用应用列表
        /// </summary>
        List<IPluginInfo> FavariteApps
        {
            get
            {
                // The list lives in shared WorkItem state, so other readers of this key see the
                // same instance and its in-place edits. It is created lazily on first read.
                var favApps = WorkItem.State["FavariteApps"] as List<IPluginInfo>;
                if (favApps == null)
                {
                    favApps = new List<IPluginInfo>();
                    WorkItem.State["FavariteApps"] = favApps;
                }
                return favApps;
            }
        }

        #endregion

        #region Init

        /// <summary>
        /// 是否已初始化
        /// </summary>
        bool _inited = false;
        /// <summary>
        /// 初始化
        /// </summary>
        internal void Init()
        {
            // Repeated calls do nothing. The first call needs WorkItem and PluginEnumerator
            // injected, since LoadApps reads both.
            if (_inited) return;
            _inited = true;
            LoadRemoveControls();
            LoadApps();
            // Each full signal shows the notice at once. Hiding is handled by the merged stream
            // below.
            showFullMsgSubject.Subscribe(_ =>
            {
                this.pnlFullMsg.Visible = true;
            });
            // Throttle restarts its three-second window on every new signal, so the notice hides
            // three seconds after the last full signal. Hiding happens at once when an app is
            // removed.
            Observable.Merge(
                 showFullMsgSubject.Throttle(TimeSpan.FromSeconds(3)),
                 delFullMsgSubject)
                     .SafeObserveOn(this)
                     .Subscribe(_ =>
                     {
                         this.pnlFullMsg.Visible = false;
                     });
            // LoadApps re-adds the category panels after the download link, so the link is raised
            // again to stay on top.
            this.pnlMoreDownload.BringToFront();
        }

        /// <summary>
        /// 加载可删除控件
        /// </summary>
        void LoadRemoveControls()
        {
            _removeButtons = new List<SelfHelpAppRemoveButton>();
            this.SuspendLayout();
            int baseLeft = 40;
            int baseTop = 25;
            // The slot count is fixed at nine. Lefts advance by button width plus 30, so a
            // 50-pixel button gives x = 40, 120, 200 and so on.
            for (int i = 0; i < 9; i++)
            {
                var remove = new SelfHelpAppRemoveButton();
                remove.Location = new System.Drawing.Point(baseLeft, baseTop);
                remove.Removing += OnRemoving;
                _removeButtons.Add(remove);
                this.pnlRemove.Controls.Add(remove);
                baseLeft += remove.Width + 30;
            }
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 加载应用
        /// </summary>
        void LoadApps()
        {
            this.SuspendLayout();
            // Clears earlier group panels and separators but keeps the download link panel.
            for (int i = this.pnlApps.Controls.Count - 1; i >= 0; i--)
            {
                var p = this.pnlApps.Controls[i];
                if (p != this.pnlMoreDownload)
                    this.pnlApps.Controls.Remove(p);
            }
            List<Control> list = new List<Control>();
            int index = 0;
            var categorys = PluginEnumerator.EnumeratePluginCategories();
            foreach (var c in categorys.OrderBy(c => c.Order))
            {
                // isLast counts positions in sorted order, so only the last category by Order gets
                // no separator line.
                LoadAppGroup(list, c, index == categorys.Count - 1);
                index++;
            }
            // WinForms docks controls added later first, so adding in reverse keeps the first
            // category at the top.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                this.pnlApps.Controls.Add(list[i]);
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// 加载应用组
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="category"></param>
        void LoadAppGroup(IList<Control> controls, IPluginCategoryInfo category, bool isLast)
        {
            var pnlGroup = new FlowLayoutPanel
            {
                Height = 105,
                Dock = DockStyle.Top,
                Padding = new Padding(0, 10, 0, 10),
            };
            var lblCategory = new Label
            {
                AutoSize = false,
                Margin = new Padding(0, 0, 0, 0),
                Width = 109,
                Height = 50,
                TextAlign = System.Drawing.ContentAlignment.TopLeft,
                Font = new System.Drawing.Font("Microsoft YaHei", 14F, System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Pixel),
                ForeColor = System.Drawing.Color.FromArgb(51, 51, 51),
                Text = category.Name
            };
            pnlGroup.Controls.Add(lblCategory);
            var apps = PluginEnumerator.EnumeratePlugins();
            // Plugins join a group by matching Category to the category Key and are sorted by
            // their own Order.
            foreach (var p in apps.Where(p => p.Category == category.Key).OrderBy(p => p.Order))
            {
                var add = new SelfHelpAppAddButton();
                add.Title = p.Name;
                add.Image = p.Icon;
                // The add button keeps the plugin inside its command. OnAdding reads it back from
                // there.
                add.Command = new PluginInvokeCommand(this.WorkItem, p);
                add.Adding += OnAdding;
                pnlGroup.Controls.Add(add);
            }
            controls.Add(pnlGroup);
            if (isLast) return;
            var pnlLine = new Panel
            {
                Height = 1,
                BackColor = System.Drawing.Color.FromArgb(222, 222, 222),
                Dock = DockStyle.Top
            };
            controls.Add(pnlLine);
        }

        /// <summary>
        /// 添加应用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnAdding(object sender, EventArgs e)
        {
            var add = (SelfHelpAppAddButton)sender;
            var cmd = add.Command as PluginInvokeCommand;
            // Buttons whose command is not a PluginInvokeCommand are ignored.
            if (cmd == null) return;
            // The limit is checked before the duplicate check. At the limit, the full notice shows
            // even for an app already in the list.
            if (FavariteApps.Count >= FavoriteAppsView.MaxCount)
            {
                //常用应用已达上限
                showFullMsgSubject.OnNext(Unit.Default);
                return;
            }
            // Duplicates are matched by Key, not by reference.
            if (FavariteApps.FirstOrDefault(p => p.Key == cmd.Plugin.Key) == null)
            {
                FavariteApps.Add(cmd.Plugin);
                // Filling the last free place also shows the notice. With a limit of 9, going from
                // 8 to 9 favorites shows it, and the next add is refused.
                if (FavariteApps.Count >= FavoriteAppsView.MaxCount)
                    showFullMsgSubject.OnNext(Unit.Default);//常用应用已达上限
                OnFavoriteCommandsChanged();
            }
            else
            {
                MessageBoxEx.Show("该应用已存在于常用列表中！");
            }
        }

        /// <summary>
        /// 删除应用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnRemoving(object sender, EventArgs e)
        {
            // The handler serves all nine slots. An empty slot has a null Command and does
            // nothing.
            var remove = (SelfHelpAppRemoveButton)sender;
            var cmdClicked = remove.Command;
            if (cmdClicked == null) return;
            // Matches by plugin Key, because the slot's command wraps the plugin but is a
            // different object.
            var cmd = FavariteApps.FirstOrDefault(c => c.Key == cmdClicked.Plugin.Key);
            if (cmd != null)
            {
                FavariteApps.Remove(cmd);
                delFullMsgSubject.OnNext(Unit.Default);//删除后隐藏提示
                OnFavoriteCommandsChanged();
            }
        }

        /// <summary>
        /// 更新可删除列表中的按钮
        /// </summary>
        void UpdateRemoveButtons()
        {
            try
            {
                // Before Init there are no slots, so refreshing does nothing.
                if (_removeButtons == null) return;
                for (int i = 0; i < _removeButtons.Count; i++)
                {
                    var remove = _removeButtons[i];
                    // Slot i shows favorite i and later slots are cleared. Favorites past the
                    // ninth get no slot.
                    if (i < FavariteApps.Count)
                    {
                        remove.Command = new PluginInvokeCommand(this.WorkItem, FavariteApps[i]);
                    }
                    else
                    {
                        remove.Command = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed refresh leaves some slots stale but
                // does not stop the caller.
                Logger.Error("加载常用自助应用可删除列表时出错", ex);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 常用应用改变
        /// </summary>
        [EventPublication("FavoriteAppsChanged", PublicationScope.WorkItem)]
        public event EventHandler<FavoriteAppsChangedEventArgs> FavoriteCommandsChanged;
        /// <summary>
        /// Slots are refreshed before subscribers run, so both see the same list.
        /// </summary>
        void OnFavoriteCommandsChanged()
        {
            UpdateRemoveButtons();
            var handle = FavoriteCommandsChanged;
            if (handle != null)
                handle(this, new FavoriteAppsChangedEventArgs
                {
                    FavoriteApps = FavariteApps
                });
        }

        /// <summary>
        /// 刷新
        /// </summary>
        internal void UpdateFavariteApps()
        {
            // Only refreshes the slots from the shared list and raises no event, for use when the
            // list was changed elsewhere.
            UpdateRemoveButtons();
        }

        #endregion

        #region 下载更多
        /// <summary>
        /// 下载更多
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoreDownload_Click(object sender, EventArgs e)
        {
            IUserSelectService userSelectService = WorkItem.Services.Get<IUserSelectService>();
            // A null result means no user was chosen, and nothing is opened.
            UserData selectUser = userSelectService.SelectUser();
            ///为空则返回                     
            if (selectUser == null) return;
            string url = "http://tools.example/toolcenter/tool/index?userName={0}&nickName={1}";
            // User name and nick name are each encoded with DESEnCode before being placed into the
            // query string.
            string targetUrl = string.Format(url, DrasaNix.DESService.DESEnCode(selectUser.UserName, DrasaNix.DESService.DES_Key), DrasaNix.DESService.DESEnCode(selectUser.NickName, DrasaNix.DESService.DES_Key));
            // Process.Start hands the address to the shell, which opens it with the default
            // handler.
            Process.Start(targetUrl);
        }
        #endregion

        #region 提示信息
        /// <summary>
        /// Signals the "favorites full" notice to show. The subscriptions are set up in Init.
        /// </summary>
        Subject<Unit> showFullMsgSubject = new Subject<Unit>();
        /// <summary>
        /// Signals the notice to hide at once after a removal.
        /// </summary>
        Subject<Unit> delFullMsgSubject = new Subject<Unit>();
        #endregion   
    }

    /// <summary>
    /// 常用命令改变事件参数
    /// </summary>
    public class FavoriteAppsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 常用命令
        /// </summary>
        public List<IPluginInfo> FavoriteApps
        {
            // OnFavoriteCommandsChanged sets this to the live favorites list, so a handler that
            // edits it changes WorkItem state.
            get;
            set;
        }
    }
}
