using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using ServiceDesktop.AccountManagement.Interface.Services;
using ServiceDesktop.Controls;
using ServiceDesktop.Infrastructure;
using ServiceDesktop.Infrastructure.Interface.Services;

namespace ServiceDesktop.MainWorkbench.Views
{
    /// <summary>
    /// 首页上的常用自助服务：用户在“更多”页（SelfHelpAppsView）里添加的应用，点击即调用插件；
    /// “更多”翻到全部自助应用。
    /// </summary>
    [SmartPart]
    public class FavoriteAppsView : UserControl
    {
        /// <summary>
        /// 常用自助服务的数量上限（“更多”页上可删除列表的格数）
        /// </summary>
        public const int MaxCount = 9;

        /// <summary>
        /// The left padding of 10 matches the padding of the title label above.
        /// </summary>
        private readonly FlowLayoutPanel _pnlApps = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(10, 0, 0, 0) };

        public FavoriteAppsView()
        {
            var title = new Label { Text = "常用自助服务", Dock = DockStyle.Top, Height = 30, Padding = new Padding(10, 8, 0, 0), ForeColor = Color.FromArgb(51, 51, 51) };
            var more = new CommandLabel { Text = "更多", AutoSize = true, Cursor = Cursors.Hand, NormalColor = Color.FromArgb(0, 102, 204), MouseOverColor = Color.FromArgb(255, 102, 0) };
            more.Location = new Point(200, 8);
            more.Click += (s, e) =>
            {
                if (SlideToMore != null)
                    SlideToMore(this, EventArgs.Empty);
            };
            // The "更多" link lives inside the title label, at x 200 on the title bar.
            title.Controls.Add(more);
            // The panel is added before the title. WinForms docks the last-added control first, so
            // the title takes the top 30 pixels and the Fill panel gets the rest. Swapping these
            // lines would let the panel slide under the title.
            Controls.Add(_pnlApps);
            Controls.Add(title);
        }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        [ServiceDependency]
        public IPluginEnumerator PluginEnumerator { get; set; }

        [ServiceDependency]
        public IUserSelectService UserSelectService { get; set; }

        /// <summary>
        /// Published through the CAB event broker under the topic name "SlideToMore". Subscribers
        /// match it by that string.
        /// </summary>
        [EventPublication("SlideToMore")]
        public event EventHandler SlideToMore;

        /// <summary>
        /// The broker marshals this call to the UI thread, so it may be raised from any thread.
        /// MaxCount is not checked here; every app in the event gets a label.
        /// </summary>
        [EventSubscription("FavoriteAppsChanged", Thread = ThreadOption.UserInterface)]
        public void OnFavoriteAppsChanged(object sender, FavoriteAppsChangedEventArgs e)
        {
            // Layout is suspended so the panel lays out once after all labels are added, not once
            // per label.
            _pnlApps.SuspendLayout();
            _pnlApps.Controls.Clear();
            foreach (IPluginInfo app in e.FavoriteApps)
            {
                // Each command captures WorkItem as it is at this moment. WorkItem is injected as
                // a service dependency, so it must be set before this event arrives.
                _pnlApps.Controls.Add(new CommandLabel
                {
                    Text = app.Name,
                    Image = app.Icon,
                    ImageAlign = ContentAlignment.TopCenter,
                    TextAlign = ContentAlignment.BottomCenter,
                    Size = new Size(70, 48),
                    Cursor = Cursors.Hand,
                    Command = new PluginInvokeCommand(WorkItem, app)
                });
            }
            _pnlApps.ResumeLayout();
        }
    }
}
