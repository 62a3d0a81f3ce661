/*
 * A fill-docked user control that acts as its own container control, holds the scenario that
 * registers itself, and hosts no editors, since OpenEditor and EditorContainer both return null.
 */
using UFIDA.U8.Portal.Common;
using System.Windows.Forms;
using UFIDA.U8.Portal.Common.Collections;
using UFIDA.U8.Portal.Framework.MainFrames;
using Crownwood.DotNetMagic.Controls;

namespace UFIDA.U8.Portal.Scenario.Runtime {
    public class SingleViewScenarioContainer : UserControl, IScenarioContainer {
        private IScenario m_Scenario;
        /// <summary>
        /// The unique name becomes the control's Name before styling is applied.
        /// </summary>
        public SingleViewScenarioContainer(string uniqueName) {
            this.Name = uniqueName;
            Init();
        }
        private void Init() {
            this.Dock = DockStyle.Fill;
            this.BackColor = StyleManager.Default.BackColor;
        }

        public Control OpenEditor(IEditorPart editorPart, object input) {
            return null;
        }

        public IScenario Scenario {
            get { return this.m_Scenario; }
            set { this.m_Scenario = value; }
        }

        public Control ContainerControl {
            get { return this; }
        }

        public ContainerControl EditorContainer {
            get { return null; }
        }

        /// <summary>
        /// The explicit interface member forwards to Control.BringToFront.
        /// </summary>
        void IScenarioContainer.BringToFront() {
            this.BringToFront();
        }
    }
}
