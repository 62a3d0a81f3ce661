/*
 * Hosts a home page made of a single flow-layout view, whose inner view parts each become a
 * collapsible panel registered with a FlowLayoutManager. ShowScenario builds these panels and
 * stores the manager on the HomeScenarioContainer. Later calls (visibility checks, cancel, save,
 * save-as, layout save) read the live layout text and view state back from that manager. DoAction
 * maps action strings onto these routines, and ScenarioHelper does the persisting. Several methods
 * cast ScenarioContainer to HomeScenarioContainer, so the container must be that type. Its
 * LayoutMgr is null until the scenario has been shown.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using UFIDA.U8.Portal.Scenario.Common.Entities;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Scenario.Common.Helpers;
using UFIDA.U8.Portal.Viewers.FlowLayout;
using UFIDA.U8.Portal.Common.Communication;
using UFIDA.U8.Portal.Common.Collections;
using XPExplorerBar;
using UFIDA.U8.Portal.Framework.Internals;
using Crownwood.DotNetMagic.Controls;
using Message = UFIDA.U8.Portal.Common.Communication.Message;

namespace UFIDA.U8.Portal.Scenario.Runtime {
    public class HomeScenario : WorkScenario {
        /// <summary>
        /// Leaves ScenarioContainer unassigned, so anything that casts or reads the container needs
        /// it set before use.
        /// </summary>
        public HomeScenario(FlowLayoutScenarioEntity scenarioEntity) {
            this.ScenarioEntity = scenarioEntity;
        }
        /// <summary>
        /// Links both ways: the container's Scenario points back at this instance.
        /// </summary>
        public HomeScenario(FlowLayoutScenarioEntity scenarioEntity, IScenarioContainer scenarioContainer) {
            this.ScenarioEntity = scenarioEntity;
            this.ScenarioContainer = scenarioContainer;
            this.ScenarioContainer.Scenario = this;
        }
        /// <summary>
        /// Passes an empty menu id and fromUserClick false to the full overload, which returns
        /// null, so no editor is ever opened here.
        /// </summary>
        public override IEditorPart OpenEditor(string editorId, object input) {
            return OpenEditor(editorId, input, string.Empty, false);
        }
        public override IEditorPart OpenEditor(string editorId, object input, string menuID, bool fromUserClick) {
            return null;
        }
        /// <summary>
        /// Returns the chosen routine's result, usually a boolean. "SaveAs" returns null when the
        /// name dialog is not confirmed, and unmatched actions return null after being forwarded.
        /// </summary>
        public override object DoAction(ScenarioParameter para) {
            object result = null;
            switch (para.ActionType) {
                case "Create":
                    result = this.CreateScenario();
                    break;
                case "Save":
                    result = this.SaveScenario();
                    break;
                case "SaveAs":
                    // The name dialog is modal, and a save happens only when it closes with OK.
                    SetScenarioName sn = new SetScenarioName(this);
                    sn.ShowDialog();
                    if (sn.DialogResult == DialogResult.OK)
                        result = SaveAsScenario(sn.ScenarioName);
                    break;
                case "Cancel":
                    result = this.Cancel();
                    break;
                case "Edit":
                    result = this.EditScenario(para);
                    break;
                case "Delete":
                    result = this.DeleteScenario();
                    // The scenario is removed from the manager's set only after the stored
                    // deletion reports true.
                    if (Convert.ToBoolean(result))
                        ScenarioManager.Instance.DeleteScenario(this);
                    break;
                case "IsViewVisible":
                    result = this.IsViewVisible(para.ParamValues);
                    break;
                case "RestoreDefault":
                    result = this.RestoreDefault();
                    break;
                case "SaveLayout":
                     result = this.SaveLayout();
                    break;
                case "SaveAsPrivateLayout":
                    result = this.SaveAsPrivateLayout(para);
                    break;
                default:
                    // Unknown action types are wrapped in a framework Action with a null argument
                    // and handed to ScenarioPrivate.
                    ScenarioPrivate.DoAction(new UFIDA.U8.Portal.Framework.Actions.Action(para.ActionType,null));
                    break;
            }
            return result;
        }

        /// <summary>
        /// A missing "showMessage" key reads as null, and Convert.ToBoolean turns that into false,
        /// giving a silent save. If the scenario belongs to the current user, the whole scenario is
        /// saved; otherwise only the layout is stored for that user.
        /// </summary>
        private bool SaveAsPrivateLayout(ScenarioParameter para) {
            if (!Convert.ToBoolean(para.ParamValues["showMessage"])) {
                if (this.ScenarioEntity.UserId == ScenarioMiner.UserID)
                    return this.SaveScenario(false);
                return this.SaveLayout(false);
            }
            if (this.ScenarioEntity.UserId == ScenarioMiner.UserID)
                return this.SaveScenario(true);
            return this.SaveLayout(true);
        }

        private bool SaveLayout() {
            return this.SaveLayout(true);
        }

        /// <summary>
        /// Copies the on-screen layout into the entity first so the helper stores what the user
        /// sees. With no layout manager, the stored layout becomes an empty string.
        /// </summary>
        private bool SaveLayout(bool showMessage) {
            var result = false;
            this.ScenarioEntity.Layout = RegetHomeScenarioConfig();
            result = ScenarioHelper.SaveLayout(this.ScenarioEntity, ScenarioMiner.UserID, this.MenuID);
            if (showMessage) {
                if (result)
                    System.Windows.Forms.MessageBox.Show(SR.GetString("menu.savePrivateLayout.sucessfully"), SR.GetString("menu.CustomizationLayoutCaption"),
                                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                else {
                    System.Windows.Forms.MessageBox.Show(SR.GetString("s.tasksavefailed"), SR.GetString("menu.CustomizationLayoutCaption"),
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
                

            return result;
        }
        private string RegetHomeScenarioViewState() {
            string viewState = ViewState.GetViewState(this.Views);
            return viewState;
        }


        /// <summary>
        /// Both arguments are ignored, and the view tree is built from this scenario's own Views.
        /// </summary>
        public override void ShowScenario(IMainFrameAdvisor portalAdvisor, string menuID) {
            ShowAsHomeScenario(this);
        }
        /// <summary>
        /// Looks view parts up by scenario ID rather than reading this.Views.
        /// </summary>
        public override System.Collections.Hashtable GetViewParts() {
            return ScenarioHelper.GetFlowLayoutViewPartsByScenarioID(this.ID);
        }
        /// <summary>
        /// Returns true for every message; SingleViewScenario returns false for a published
        /// "DocAuditComplete" message.
        /// </summary>
        protected override bool FilterMessage(IMessage message) {
            return true;
        }

        /// <summary>
        /// Releases the container's inner controls first, then drops the container and tab
        /// references, and finally disposes and clears the entity. After that the instance can't be
        /// used again.
        /// </summary>
        public override void Dispose() {
            HomeScenarioContainer ctner = (HomeScenarioContainer)this.ScenarioContainer;
            ctner.DisposeInner();
            this.ScenarioContainer = null;
            this.TagPage = null;
            ScenarioEntity.Dispose();
            ScenarioEntity = null;
        }

        private bool IsViewVisible(System.Collections.Hashtable paramValues) {
            // A missing "instanceID" key gives null, and ToString then throws. The value is
            // matched against the UniqueName given to each panel.
            string uniqueName = paramValues["instanceID"].ToString();
            FlowLayoutManager flm = ((HomeScenarioContainer)this.ScenarioContainer).LayoutMgr;
            // Before ShowScenario has run there is no manager, so every view reports not visible.
            if (flm == null)
                return false;
            return flm.IsExpandoExVisible(uniqueName);
        }
        #region Private methods
        #region To refactor
        private void ShowAsHomeScenario(IScenario scenario) {
            DBG.DbgTrace("【＝＝In ShowAsHomeScenario: 场景[{0}]＝＝】 开始: 创建场景的所有视图", scenario != null ? scenario.Name : string.Empty, string.Empty);
            PerformanceTimer.TimeStart();
            IList views = this.Views;

            FlowLayoutView theView = null;
            // Each pass overwrites theView, so only the last entry counts. If that last entry is
            // not a FlowLayoutView, nothing is shown, even when an earlier entry is one.
            foreach (ViewPart viewPart in views)
                theView = viewPart as FlowLayoutView;
            if (theView == null)
                return;
            // The stored layout is pushed into the view before its pane is created.
            theView.SetConfig(this.ScenarioEntity.Layout);
            {
                {
                    try {
                        // This control is only a placeholder passed by ref, which CreateViewPane
                        // may replace with the pane's dependent control. That control is then cast
                        // to FlowLayoutCtrl for the manager.
                        Control viewPaneDependent = new Control();
                        var viewPane = ScenarioManager.CreateViewPane(theView, scenario, ref viewPaneDependent);
                        var viewPanel = new ViewPanel(viewPane);
                        ScenarioContainer.ContainerControl.Controls.Add(viewPanel.ViewPane);

                        var mgr = new FlowLayoutManager(viewPaneDependent as FlowLayoutCtrl);
                        ((HomeScenarioContainer)this.ScenarioContainer).LayoutMgr = mgr;

                        viewPane.Tag = mgr;

                        foreach (ViewPart viewPart in theView.Views) {
                            // A view part with Visible 0 gets no panel. Any other value creates
                            // one, but only 1 makes it displayed; for example, 2 gives a hidden
                            // panel.
                            if (viewPart.Visible != 0) {
                                var ece = CreateViewExpandoExByViewPart(viewPart, scenario, mgr);
                                if (ece != null)
                                    mgr.RegisterExpandoEx(ece);
                            }
                        }
                        // Announced after every panel is registered and before the stored layout
                        // is applied.
                        Message message = new Message();
                        message.Type = "ViewPartCompleted";
                        this.ScenarioEntity.PublishMessage(message);
                        RenderScenarioLayout(mgr);
                    }
                    catch (Exception ex) {
                        string msg = "In ScenarioManager.CreateViewContentByViewPart: 创建【{0}】场景的【{1}】视图失败。" + ex.Message + ex.StackTrace;
                        DBG.DbgTrace(msg, scenario.Name, theView.Text);
                    }
                } 
            }
        }

        private void RenderScenarioLayout(FlowLayoutManager mgr) {
            // The stored layout is applied once. FirstLayout is cleared even when the layout is
            // empty, so later renders never load it.
            if (this.FirstLayout) {
                if (ScenarioEntity.Layout.Length != 0) {
                    mgr.LoadConfig(ScenarioEntity.Layout);
                }
                this.FirstLayout = false;
            }
        }
        #endregion

        /// <summary>
        /// Only the first view is used, and an entity with no views returns false. A fresh layout
        /// is generated from the entity and set on that view, and the view state is serialised from
        /// the entity's views before the home scenario is created. Exceptions are traced and give
        /// false.
        /// </summary>
        private bool CreateScenario() {
            try {
                if (this.ScenarioEntity.Views.Count > 0) {
                    ViewPart view = this.ScenarioEntity.Views[0] as ViewPart;
                    FlowLayoutManager mgr = new FlowLayoutManager();
                    this.ScenarioEntity.Layout = mgr.CreateLayout(this.ScenarioEntity as FlowLayoutScenarioEntity);
                    view.SetConfig(this.ScenarioEntity.Layout);
                    this.ScenarioEntity.ViewState = ViewState.GetViewState(this.ScenarioEntity.Views);
                    return ScenarioHelper.CreateHomeScenario(this.ScenarioEntity);
                }
            }
            catch (Exception e) {
                string msg = "In ScenarioManager.CreateScenario (HomeScenario.CreateScenario): 新建场景失败【{0}】。";
                DBG.DbgTrace(msg, e.Message);
            }
            return false;
        }

        private bool EditScenario(ScenarioParameter para) {
            try {
                // A missing key converts to false, which keeps the existing layout text.
                bool modifyLayout = Convert.ToBoolean(para.ParamValues["modifyLayout"]);
                if (modifyLayout) {
                    FlowLayoutManager mgr = new FlowLayoutManager();
                    this.ScenarioEntity.Layout = mgr.CreateLayout(this.ScenarioEntity as FlowLayoutScenarioEntity);
                }
                return ScenarioHelper.EditHomeScenario(ScenarioEntity);
            }
            catch (Exception e) {
                string msg = "In ScenarioManager.EditScenario (HomeScenario.EditScenario): 编辑场景失败【{0}】。";
                DBG.DbgTrace(msg, e.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns false when the scenario has never been shown, because there is no manager to
        /// re-render.
        /// </summary>
        private bool Cancel() {
            bool result = false;
            FlowLayoutManager mgr = ((HomeScenarioContainer)this.ScenarioContainer).LayoutMgr;
            if (mgr != null) {
                mgr.RenderFlowLayout();
                result = true;
            }
            return result;
        }

        private bool DeleteScenario() {
            bool result = false;
            result = ScenarioHelper.DeleteScenario(ScenarioEntity);
            return result;
        }

        /// <summary>
        /// Builds a new entity with the same ID and the given name, copying the views and both
        /// navigation settings. The view state and layout are taken from the live manager.
        /// Exceptions are not caught here, so they reach DoAction's caller.
        /// </summary>
        private bool SaveAsScenario(string scenarioName) {
            bool result = false;
            try {
                ScenarioEntity scenarioEntity = new ScenarioEntity(this.ID, scenarioName);
                scenarioEntity.Views = this.Views;
                scenarioEntity.ViewState = RegetHomeScenarioInnerViewState();
                scenarioEntity.Layout = RegetHomeScenarioConfig();
                scenarioEntity.DispalyBizNav = this.ScenarioEntity.DispalyBizNav;
                scenarioEntity.IndentBizNav = this.ScenarioEntity.IndentBizNav;
                result = ScenarioHelper.SaveAsHomeScenario(scenarioEntity, ScenarioMiner.UserID, this.MenuID);

                if (result)
                    System.Windows.Forms.MessageBox.Show(SR.GetString("s.savePrivateScenarioSuccessfully"), SR.GetString("s.scenarioCustomizationCaption"),
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    System.Windows.Forms.MessageBox.Show(SR.GetString("s.savePrivateScenarioFailed"), SR.GetString("s.scenarioCustomizationCaption"),
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);


            }
            catch (Exception e) {
                throw e;
            }
            return result;
        }
        /// <summary>
        /// Collects every panel's view in task-pane order, then hidden views that have no panel, and
        /// writes each panel's Display back into
        /// ViewPart.Visible (1 shown, 0 hidden) before serialising. Requires a layout manager.
        /// </summary>
        private string RegetHomeScenarioInnerViewState() {
            FlowLayoutManager mgr = ((HomeScenarioContainer)this.ScenarioContainer).LayoutMgr;
            IList views = new CustomizedList();
            foreach (TaskPaneEx taskPaneX in mgr.TaskPaneExs) {
                foreach (ExpandoEx expandoEx in taskPaneX.Expandos) {
                    ViewPart viewPart = expandoEx.Tag as ViewPart;
                    if (viewPart != null) {
                        viewPart.Visible = expandoEx.Display == true ? 1 : 0;
                        views.Add(viewPart);
                    }
                }
            }
            // Only the last outer view is checked as the home view. For example, inner views A
            // (Visible 1, has panel), B (Visible 0, no panel) and C (Visible 1, no panel) yield A
            // then B, and C is left out.
            FlowLayoutView homeView = null;
            foreach (ViewPart outerView in this.Views)
                homeView = outerView as FlowLayoutView;
            if (homeView != null) {
                foreach (ViewPart innerView in homeView.Views) {
                    if (innerView.Visible == 0 && !views.Contains(innerView))
                        views.Add(innerView);
                }
            }
            return ViewState.GetViewState(views);
        }
        /// <summary>
        /// Returns the first outer view's InstanceID, or an empty string when there are no views.
        /// </summary>
        private string RegetHomeViewInstanceID() {
            string viewInstanceID = string.Empty;
            foreach (ViewPart viewPart in this.Views) {
                viewInstanceID = viewPart.InstanceID;
                break;
            }
            return viewInstanceID;
        }
        private string RegetHomeScenarioConfig() {
            // An empty result is treated by RenderScenarioLayout as nothing to load.
            FlowLayoutManager mgr = ((HomeScenarioContainer)this.ScenarioContainer).LayoutMgr;
            if (mgr == null)
                return string.Empty;
            return mgr.GetConfig();
        }

        private bool SaveScenario() {
            return SaveScenario(true);
        }
        /// <summary>
        /// The layout, home view instance ID and inner view state are all read before the save. A
        /// failure there (for example, no manager) is traced and returns false without any message
        /// box.
        /// </summary>
        private bool SaveScenario(bool showMessage) {
            bool result = false;
            try {
                result = ScenarioHelper.SaveHomeScenario(ScenarioEntity, RegetHomeScenarioConfig(), RegetHomeViewInstanceID(), RegetHomeScenarioInnerViewState());
				if (showMessage) {
				                if (result)
				                    System.Windows.Forms.MessageBox.Show(SR.GetString("s.tasksaveok"), SR.GetString("s.saveScenario"),
				                                  MessageBoxButtons.OK, MessageBoxIcon.Information);
				                else {
				                    System.Windows.Forms.MessageBox.Show(SR.GetString("s.tasksavefailed"), SR.GetString("s.saveScenario"),
				                                  MessageBoxButtons.OK, MessageBoxIcon.Information);
				
				                }
				}
                
            }
            catch (Exception e) {
                string msg = "保存主页出错 ScenarioPrivate.SaveHomeScenario：{0}，{1}";
                DBG.DbgTrace(msg, Name, e.Message);
            }
            return result;
        }

        /// <summary>
        /// Restores by scenario ID, current user and home view instance ID, then reports the
        /// outcome in a message box. The panels on screen are not rebuilt here. Exceptions are
        /// traced and return false.
        /// </summary>
        private bool RestoreDefault() {
            bool result = false;
            try {
                result = ScenarioHelper.RestoreDefaultHomeScenario(ID, ScenarioMiner.UserID, RegetHomeViewInstanceID());
                if (result)
                    System.Windows.Forms.MessageBox.Show(SR.GetString("s.restoreSucessfully"), SR.GetString("s.restorePrompt"),
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);
                else {
                    System.Windows.Forms.MessageBox.Show(SR.GetString("s.restoreFailed"), SR.GetString("s.restorePrompt"),
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception e) {
                string msg = "恢复默认配置错误：{0}，{1}";
                DBG.DbgTrace(msg, ID, e.Message);
            }

            return result;
        }


        /// <summary>
        /// Display is true only when Visible is exactly 1. UniqueName carries InstanceID for
        /// IsViewVisible lookups. Tag keeps the view part so view-state rebuilding can write
        /// Visible back. On failure the method returns null, and the caller skips registration.
        /// </summary>
        internal ExpandoEx CreateViewExpandoExByViewPart(ViewPart viewPart, IScenario scenario, FlowLayoutManager mgr) {
            try {
                var viewPane = ScenarioManager.CreateViewPane(viewPart, scenario);
                ExpandoEx ece = new ExpandoEx(mgr, viewPane, viewPart.Text);
                ece.Display = viewPart.Visible == 1 ? true : false;
                ece.Name = viewPart.Id;
                ece.UniqueName = viewPart.InstanceID;
                ece.Tag = viewPart;
                viewPane.ViewContent = ece;
                return ece;
            }
            catch (Exception e) {
                string msg = "In ScenarioManager.CreateViewExpandoExByViewPart: 创建【{0}】场景的【{1}】视图失败。Message ;{2}.StackTrace: {3}";
                DBG.DbgTrace(msg, scenario != null ? scenario.Name : string.Empty, viewPart != null ? viewPart.Text : string.Empty, e.Message, e.StackTrace);
            }
            return null;
        }

        #endregion

    }
}
