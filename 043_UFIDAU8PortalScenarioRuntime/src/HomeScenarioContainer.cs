/*
 * Hosts a scenario's flow-layout view panels as a fill-docked control and shows or hides them in
 * answer to window messages. The message's WParam carries a view ID. WndProc routes it to ShowView
 * or HideView, and both resolve the panel through GetExpandoEx: first from the layout manager,
 * otherwise built from the scenario's view part. Scenario and LayoutMgr must both be set before
 * any message has an effect. DisposeInner unhooks the manager and clears both of them.
 */
using System.Windows.Forms;
using UFIDA.U8.Portal.Common;
using UFIDA.U8.Portal.Framework;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Viewers.FlowLayout;
using UFIDA.U8.Portal.Scenario.Common.Helpers;

namespace UFIDA.U8.Portal.Scenario.Runtime
{
    public class HomeScenarioContainer : UserControl, IScenarioContainer
    {
        FlowLayoutManager layoutMgr;
        IScenario m_Scenario;

        public HomeScenarioContainer(string uniqueName)
        {
            this.Name = uniqueName;
            Init();
        }

        private void Init()
        {
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BackColor = StyleManager.Default.BackColor;
        }

        /// <summary>
        /// Each assignment subscribes the container to the new manager's events, and a null value
        /// throws at the first subscription. Assigning a second manager without DisposeInner leaves
        /// the earlier manager's handlers attached.
        /// </summary>
        public UFIDA.U8.Portal.Viewers.FlowLayout.FlowLayoutManager LayoutMgr
        {
            get { return layoutMgr; }
            set
            {
                layoutMgr = value;
                layoutMgr.ExpandoShown += new FlowLayoutManager.ExpandoShowDelegate(LayoutMgr_ExpandoShown);
                layoutMgr.ExpandoHidden += new FlowLayoutManager.ExpandoHideDelegate(LayoutMgr_ExpandoHidden);
            }
        }

        void LayoutMgr_ExpandoHidden(ExpandoEx expandoEx)
        {

        }

        private void LayoutMgr_ExpandoShown(ExpandoEx expandoEx)
        {

        }


        public Control OpenEditor(IEditorPart editorPart, object input)
        {
            return null;
        }


        #region IScenarioContainer Members

        public IScenario Scenario
        {
            get { return m_Scenario; }
            set { m_Scenario = value; }
        }

        public Control ContainerControl
        {
            get { return this; }
        }

        public ContainerControl EditorContainer
        {
            get { return this; }
        }

        #endregion


        protected override void WndProc(ref Message m)
        {
            // Any exception from showing or hiding is discarded, so the message still reaches
            // base.WndProc. This includes a failed cast or a lookup failure.
            try
            {
                // Message 1591 shows the view whose ID is in WParam, and 1592 hides it. Other
                // messages only pass through to the base handler.
                if (m.Msg == 1591)
                {
                    ShowView((int)m.WParam);
                }
                if (m.Msg == 1592)
                {
                    HideView((int)m.WParam);
                }
            }
            catch { }
            base.WndProc(ref m);
        }

        /// <summary>
        /// 将视图隐藏
        /// </summary>
        private void HideView(int viewID)
        {
            // Hiding needs a scenario to resolve views against and a manager to hide them in.
            // Without either, the message is ignored.
            if (Scenario == null || layoutMgr == null)
            {
                return;
            }

            FlowLayoutManager mgr = layoutMgr;
            ExpandoEx expandoEx = GetExpandoEx(mgr, viewID);

            if (expandoEx == null)
            {
                return;
            }

            // The panel is hidden without a registration check, unlike ShowView.
            mgr.HideExpando(expandoEx);
        }

        private void ShowView(int viewID)
        {
            // Same guard as HideView: both the scenario and the layout manager must be set.
            if (Scenario == null || layoutMgr == null)
            {
                return;
            }

            FlowLayoutManager mgr = layoutMgr;
            ExpandoEx expandoEx = GetExpandoEx(mgr, viewID);

            if (expandoEx == null)
            {
                return;
            }

            // A panel built fresh by GetExpandoEx may not be known to the manager yet. It is
            // registered before being shown.
            if (!mgr.ContainsExpandoEx(expandoEx))
            {
                mgr.RegisterExpandoEx(expandoEx);
            }

            mgr.ShowExpando(expandoEx);
        }

        private ExpandoEx GetExpandoEx(FlowLayoutManager mgr, int viewID)
        {
            ExpandoEx expandoEx = null;
            expandoEx = mgr.GetExpandoEx(viewID);

            if (expandoEx == null)
            {
                // Only when the manager has no panel for the ID is the view part looked up, by
                // view ID within this scenario's ID. An unknown ID yields null and the caller
                // stops.
                ViewPart view = ScenarioHelper.GetFlowLayoutViewPartByID(viewID, this.Scenario.ID);
                if (view == null)
                {
                    return expandoEx;
                }


                // Scenario must be a HomeScenario. Otherwise the as-cast gives null, the call
                // throws, and WndProc's catch absorbs it.
                expandoEx = (Scenario as HomeScenario).CreateViewExpandoExByViewPart(view, this.Scenario, mgr);
            }
            return expandoEx;
        }

        /// <summary>
        /// 对释放内部对象
        /// </summary>
        public void DisposeInner()
        {
            // This must run while layoutMgr is still set. Calling DisposeInner before a manager
            // was assigned throws here.
            layoutMgr.ExpandoShown -= new FlowLayoutManager.ExpandoShowDelegate(LayoutMgr_ExpandoShown);
            layoutMgr.ExpandoHidden -= new FlowLayoutManager.ExpandoHideDelegate(LayoutMgr_ExpandoHidden);

            layoutMgr = null;
            // ContainerControl returns this. Only the first child is disposed; any others are just
            // removed by Clear.
            if (ContainerControl.Controls.Count > 0)
            {
                ContainerControl.Controls[0].Dispose();
            }
            ContainerControl.Controls.Clear();
            Scenario = null;
            this.Parent = null;
            this.Controls.Clear();
        }

        #region IScenarioContainer Members


        /// <summary>
        /// Explicit interface member that forwards to Control.BringToFront, bringing the container
        /// to the front of its parent's z-order.
        /// </summary>
        void IScenarioContainer.BringToFront()
        {
            this.BringToFront();
        }

        #endregion
    }
}
