/*
 * Collects a question in a length-limited text box, shows how many characters remain, and hands
 * the text on when the button is clicked or Enter is pressed. Guide ignores empty text, loads the
 * plugin module found by its key into the root WorkItem, then publishes the text on the "Guide"
 * event topic.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.CompositeUI.EventBroker;

using ServiceDesktop.MainWorkbench.Interface.Services;
using ServiceDesktop.Infrastructure;
using ServiceDesktop.Infrastructure.Interface.Services;

namespace ServiceDesktop.MainWorkbench.Views
{
    public partial class GuideView : UserControl
    {
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public IGuideService GuideService
        {
            // Looked up from the root WorkItem on each access, so WorkItem must already be
            // injected.
            get { return WorkItem.RootWorkItem.Services.Get<IGuideService>(); }
        }

        [EventPublication("Guide")]
        public event EventHandler<DataEventArgs<string>> GuideEvent;

        public GuideView()
        {
            InitializeComponent();

            // The label starts from CharsLimit rather than from the designer text.
            lblRemainWords.Text = askBox.CharsLimit.ToString();

            this.askBox.CharsCountChanged += (s, e) =>
                {
                    // Clamped at zero: a limit of 60 with 65 characters shows 0, not -5.
                    lblRemainWords.Text = Math.Max(0, this.askBox.CharsLimit - this.askBox.Text.Length).ToString();
                };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// 点击询问
        /// </summary>
        private void btnAsk_Click(object sender, EventArgs e)
        {
            Guide();
        }

        private void askBox_TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) Guide();
        }

        /// <summary>
        /// 开始询问
        /// </summary>
        private void Guide()
        {
            if (String.IsNullOrEmpty(askBox.Text)) return;
            LoadICCModule();
            if (GuideEvent != null) GuideEvent(this, new DataEventArgs<string>(askBox.Text));
        }

        /// <summary>
        /// 动态加载ICC模块
        /// </summary>
        private void LoadICCModule()
        {
            var plugService = WorkItem.Services.Get<IPluginEnumerator>();
            var plugins = plugService.EnumeratePlugins();
            // First throws if no plugin has this key, so the exception leaves Guide and the event
            // is not raised.
            var iccPlugin = plugins.First(p => p.Key == "ServiceDesktop.Plugins.ICC.ICCPlugin");

            var loaderService = WorkItem.Services.Get<IModuleLoaderService>();
            var root = WorkItem.RootWorkItem;

            // The module is loaded into the root WorkItem, not this view's, and the load runs on
            // every non-empty ask.
            loaderService.Load(root, new Microsoft.Practices.CompositeUI.Configuration.ModuleInfo(iccPlugin.ModuleFile));
        }
    }
}
