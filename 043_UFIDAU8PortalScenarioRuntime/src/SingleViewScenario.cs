/*
 * Shows each of its view parts directly inside the container and titles the tab after the view. It
 * performs no actions, opens no editors and returns no view-part table. Dispose closes and
 * disposes the container's child controls, clears editors, and then disposes the container and the
 * base. Messages of type "DocAuditComplete" are handed to the scenario manager.
 */
using System;
using System.Windows.Forms;
using UFIDA.U8.Portal.Framework.MainFrames;
using UFIDA.U8.Portal.Framework.Internals;
using UFIDA.U8.Portal.Scenario.Common.Entities;
using Crownwood.DotNetMagic.Controls;
using UFIDA.U8.Portal.Common.Communication;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace UFIDA.U8.Portal.Scenario.Runtime {
    public class SingleViewScenario : WorkScenario {

        /// <summary>
        /// Assigns neither the entity nor the container.
        /// </summary>
        public SingleViewScenario(ScenarioEntity scenarioEntity) {
        }
        public SingleViewScenario(ScenarioEntity scenarioEntity, IScenarioContainer scenarioContainer) {
            this.ScenarioEntity = scenarioEntity;
            this.ScenarioContainer = scenarioContainer;
            this.ScenarioContainer.Scenario = this;
        }

        public override void ShowScenario(IMainFrameAdvisor portalAdvisor, string menuID) {
            DBG.DbgTrace("【＝＝In ShowAsHomeScenario: 场景[{0}]＝＝】 开始: 创建场景的所有视图", Name);
            PerformanceTimer.TimeStart();

            var views = this.Views;
            foreach (ViewPart view in views) {
                if (view != null) {
                    Control viewPaneDependent = null;
                    var viewPane = ScenarioManager.CreateViewPane(view, this, ref viewPaneDependent);
                    // The property is looked up by name on the dependent control's runtime type,
                    // and set to false only if it exists.
                    System.Reflection.PropertyInfo pi = viewPaneDependent.GetType().GetProperty("IsAssosMenu");
                    if (pi != null)
                        pi.SetValue(viewPaneDependent, false, null);
                    var viewPanel = new ViewPanel(viewPane);
                    this.ScenarioContainer.ContainerControl.Controls.Add(viewPanel.ViewPane);
                    ((TabPage)this.TagPage).Title = view.Text;

                }
            }
        }
        public override System.Collections.Hashtable GetViewParts() {
            return null;
        }
        public override object DoAction(ScenarioParameter para) {
            return false;
        }

        public override IEditorPart OpenEditor(string editorId, object input) {
            return null;
        }
        public override IEditorPart OpenEditor(string editorId, object input, string menuID, bool fromUserClick) {
            return null;
        }
        public override void Dispose() {
            int count = ScenarioContainer.ContainerControl.Controls.Count;
            // Walks backwards because disposing a child removes it from Controls, which shifts
            // later indices.
            for (int i = count - 1; i >= 0; i--) {
                Control child = ScenarioContainer.ContainerControl.Controls[i];
                // Matches the exact Form type only, so subclasses are disposed without being
                // closed first.
                if (child.GetType() == typeof(Form))
                    ((Form)child).Close();
                if (child != null)
                    child.Dispose();
            }
            ScenarioContainer.ContainerControl.Controls.Clear();
            EditorParts.Clear();
            ((IDisposable)this.ScenarioContainer).Dispose();
            base.Dispose();
        }

        protected override bool FilterMessage(IMessage message) {
            // Returns false only when a "DocAuditComplete" message is published successfully by
            // the manager.
            if (message.Type == "DocAuditComplete")
                if (ScenarioManager.Instance.PublishMessage(message))
                    return false;
            return true;
        }

    }


}
