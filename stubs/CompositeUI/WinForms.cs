// Stand-in for the Composite UI Application Block (namespace Microsoft.Practices.CompositeUI.WinForms):
// the Windows Forms shell application and the deck workspace, which shows its smart parts stacked,
// the last shown or activated one on top. Written from the project's callers.
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.CompositeUI.WinForms
{
    /// <summary>
    /// A CabApplication whose shell form is added to the root WorkItem (so its named workspaces are
    /// registered) before the start-up modules load; Start runs the form's message loop.
    /// </summary>
    public abstract class FormShellApplication<TWorkItem, TShell> : CabApplication<TWorkItem>
        where TWorkItem : WorkItem, new()
        where TShell : Form
    {
        protected TShell Shell { get; private set; }

        internal override void CreateShell()
        {
            Shell = RootWorkItem.Items.AddNew<TShell>();
            AfterShellCreated();
        }

        protected virtual void AfterShellCreated()
        {
        }

        protected override void Start()
        {
            Application.Run(Shell);
        }
    }

    public class DeckWorkspace : UserControl, IComposableWorkspace<Control, SmartPartInfo>
    {
        private readonly WorkspaceComposer<Control, SmartPartInfo> _composer;

        public DeckWorkspace()
        {
            _composer = new WorkspaceComposer<Control, SmartPartInfo>(this);
        }

        public event EventHandler<WorkspaceEventArgs> SmartPartActivated;
        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        public ReadOnlyCollection<object> SmartParts { get { return _composer.SmartParts; } }
        public object ActiveSmartPart { get { return _composer.ActiveSmartPart; } }
        public void Activate(object smartPart) { _composer.Activate(smartPart); }
        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo) { _composer.ApplySmartPartInfo(smartPart, smartPartInfo); }
        public void Close(object smartPart) { _composer.Close(smartPart); }
        public void Hide(object smartPart) { _composer.Hide(smartPart); }
        public void Show(object smartPart) { _composer.Show(smartPart); }
        public void Show(object smartPart, ISmartPartInfo smartPartInfo) { _composer.Show(smartPart, smartPartInfo); }

        void IComposableWorkspace<Control, SmartPartInfo>.OnShow(Control smartPart, SmartPartInfo smartPartInfo)
        {
            smartPart.Dock = DockStyle.Fill;
            Controls.Add(smartPart);
            smartPart.Show();
            smartPart.BringToFront();
            _composer.SetActiveSmartPart(smartPart);
        }

        void IComposableWorkspace<Control, SmartPartInfo>.OnActivate(Control smartPart)
        {
            smartPart.Show();
            smartPart.BringToFront();
        }

        void IComposableWorkspace<Control, SmartPartInfo>.OnApplySmartPartInfo(Control smartPart, SmartPartInfo smartPartInfo)
        {
        }

        void IComposableWorkspace<Control, SmartPartInfo>.OnHide(Control smartPart)
        {
            smartPart.Hide();
        }

        /// <summary>The closed smart part is disposed; the one below it comes to the top.</summary>
        void IComposableWorkspace<Control, SmartPartInfo>.OnClose(Control smartPart)
        {
            Controls.Remove(smartPart);
            smartPart.Dispose();
            if (Controls.Count > 0)
                _composer.Activate(Controls[0]);
        }

        void IComposableWorkspace<Control, SmartPartInfo>.RaiseSmartPartActivated(WorkspaceEventArgs e)
        {
            if (SmartPartActivated != null)
                SmartPartActivated(this, e);
        }

        void IComposableWorkspace<Control, SmartPartInfo>.RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            if (SmartPartClosing != null)
                SmartPartClosing(this, e);
        }

        SmartPartInfo IComposableWorkspace<Control, SmartPartInfo>.ConvertFrom(ISmartPartInfo source)
        {
            return SmartPartInfo.ConvertTo<SmartPartInfo>(source);
        }
    }
}
